using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and an empty data folder, with no menu choices made.</summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string data = Directory.CreateTempSubdirectory("racing").FullName;

    protected SceneTest()
    {
        Application.persistentDataPath = data;
        Loop.Reset();
        Loop.buildLevel = Scenes.Build;
        Loop.physics = null;
        Screen.width = 1024;
        JSelectMenu.PistaSelect = 0;
        JSelectMenu.AllLevelUnLockAndMoneyButton = 0;
        JSelectMenu.WhatCameraSelect = 0;
        JSelectMenu.PioJeepExo = 0;
    }

    public void Dispose()
    {
        Directory.Delete(data, true);
    }

    /// <summary>Scene 1 built and its first frame run.</summary>
    protected static PlayerCar_SUBARU Race()
    {
        Scenes.Build(1);
        Loop.Frame();
        return Scenes.Find<PlayerCar_SUBARU>();
    }

    /// <summary>Frames until the countdown shows GO.</summary>
    protected static void Countdown()
    {
        while (PlayerCar_SUBARU.Go321Int > 0) Loop.Frame();
    }

    protected static bool Drawn(string content)
    {
        return GUI.drawn.Exists(d => d.content == content);
    }

    protected static void Click(string button)
    {
        GUI.click = button;
        Loop.Frame();
    }

    protected static Touch Resting(float x, float y)
    {
        return new Touch { phase = TouchPhase.Stationary, position = new Vector2(x, y) };
    }
}
