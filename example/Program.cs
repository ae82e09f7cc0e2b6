// The start: plays two races and the menu through the stand-in's frame loop with scripted keys and
// clicks, and prints what the screen shows and what was saved.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // The folder is emptied and made again, so that neither race reads records or coins saved
        // by an earlier run and the files printed at the end hold only what this run wrote.
        string data = Path.Combine(Path.GetTempPath(), "racing-example");
        if (Directory.Exists(data)) Directory.Delete(data, true);
        Directory.CreateDirectory(data);
        // Set before any scene is built, because FILES builds its file path from
        // persistentDataPath at every read and save.
        Application.persistentDataPath = data;
        // Reset empties the scene and clears keys, touches and click; buildLevel lets a later
        // Application.LoadLevel rebuild a scene at the end of a frame; physics runs Step after
        // FixedUpdate in every frame while timeScale is above 0.
        Loop.Reset();
        Loop.buildLevel = Scenes.Build;
        Loop.physics = Scenes.Step;

        Console.WriteLine("== Race 1: scene 1 started without the menu, from an empty data folder");
        // Built directly rather than through Application.LoadLevel, so Application.loadedLevel
        // keeps its starting value during this race.
        Scenes.Build(1);
        Countdown();
        Console.WriteLine("-- \"up\" held from GO");
        Input.keys.Add("up");
        // Six steps of 10 frames, each 0.2 s of game time at step 0.02 and timeScale 1, print how
        // speed and gear change from standstill.
        for (int step = 0; step < 6; step++)
        {
            Loop.Frame(10);
            Show();
        }
        Loop.Frame(100);
        Show();
        Console.WriteLine("-- coins picked up");
        // Both are statics of the car, set from here; the frame after them lets the scripts act on
        // them before Show.
        PlayerCar_SUBARU.PosaCoinsWin += 12;
        PlayerCar_SUBARU.CoinGet = 1;
        Loop.Frame();
        Show();
        Console.WriteLine("-- the pause button");
        // Click lasts one frame: the OnGUI Button whose caption or texture name matches returns
        // true once, and Loop clears the click after OnGUI, so a name that no button draws is
        // dropped.
        Click("Pause");
        Show();
        Console.WriteLine("-- Play");
        Click("Play");
        Show();
        // 150 frames are 3 s; Find gives null once the traffic car's object is no longer among
        // Loop.objects.
        Loop.Frame(150);
        Console.WriteLine("traffic car: " + (Scenes.Find<SubaruOther>() == null ? "overtaken and gone" : "still ahead"));
        Console.WriteLine("-- the checkpoints passed");
        // The checkpoint flags are set one after another, each with frames of its own before the
        // next.
        PlayerCar_SUBARU.Point2 = 1;
        Loop.Frame(10);
        PlayerCar_SUBARU.Point3 = 1;
        Loop.Frame(10);
        PlayerCar_SUBARU.Point4 = 1;
        Loop.Frame(2);
        Input.keys.Clear();
        Show();
        Console.WriteLine("fireworks: " + Scenes.Find<FlogesWinTermatismos>().particleEmitter.emit);
        Console.WriteLine("-- Next");
        Click("Next");

        // Loop sets loadedLevel only when it builds a level that LoadLevel asked for, so this
        // shows the level that Next chose; statics such as PistaSelect keep their values through
        // the rebuild.
        Console.WriteLine("== Race 2: track " + JSelectMenu.PistaSelect + ", level " + Application.loadedLevel);
        Countdown();
        Input.keys.Add("up");
        Loop.Frame(200);
        Show();
        Console.WriteLine("-- a crash takes all the power");
        PlayerCar_SUBARU.Power = 0;
        Loop.Frame(3);
        Show();
        Console.WriteLine("fire: " + Scenes.Find<FotiaCar>().particleEmitter.emit);
        Console.WriteLine("-- Leave");
        Input.keys.Clear();
        Click("Leave");

        Console.WriteLine("== Scene " + Application.loadedLevel + ", the menu: one swipe");
        // One moving touch of 100 pixels to the right; it stays in Input.touches for every later
        // frame, since nothing here clears it.
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(100, 0) } };
        Loop.Frame();
        Console.WriteLine("GuiHowFastMoveLR " + JSelectCountry.GuiHowFastMoveLR);

        Console.WriteLine("== Saved");
        // Index 1 is the second line of that file.
        Console.WriteLine("coin total in " + FILES_DATA.fileName + ": " + File.ReadAllLines(Path.Combine(data, FILES_DATA.fileName))[1]);
        Console.WriteLine(FILES.fileName + ": " + string.Join(" | ", File.ReadAllLines(Path.Combine(data, FILES.fileName))));
    }

    /// <summary>Runs frames until GO, showing the screen at each picture of the countdown.</summary>
    private static void Countdown()
    {
        // The first Frame runs Awake and Start; a picture is shown only when Go321Int changes, so
        // each appears once, and the loop ends when it drops to 0 or below.
        int shown = PlayerCar_SUBARU.Go321Int;
        Loop.Frame();
        while (PlayerCar_SUBARU.Go321Int > 0)
        {
            if (PlayerCar_SUBARU.Go321Int != shown)
            {
                shown = PlayerCar_SUBARU.Go321Int;
                Show();
            }
            Loop.Frame();
        }
        Show();
    }

    private static void Click(string button)
    {
        // Read by GUI.Button during the next frame's OnGUI.
        GUI.click = button;
        Loop.Frame();
    }

    /// <summary>The texts and pictures that the last frame drew, then the values that tell the state.</summary>
    private static void Show()
    {
        PlayerCar_SUBARU car = Scenes.Find<PlayerCar_SUBARU>();
        // GUI.drawn holds only the last frame's OnGUI output; items with null or blank content,
        // such as a label drawn from a null texture, are left out.
        Console.WriteLine("  screen: " + string.Join(", ", GUI.drawn.Where(d => !string.IsNullOrWhiteSpace(d.content)).Select(d => d.ToString())));
        // The menu scene has no player car, so only the screen line is printed there.
        if (car == null) return;
        Console.WriteLine("  countdown " + PlayerCar_SUBARU.Go321Int + ", SPEED " + PlayerCar_SUBARU.CurrentSpeed + ", gear " + car.CurrentGear +
            ", lap " + car.LapTimeText.text + ", coins " + PlayerCar_SUBARU.PosaCoinsWin + ", Power " + PlayerCar_SUBARU.Power +
            ", timeScale " + Time.timeScale);
    }
}
