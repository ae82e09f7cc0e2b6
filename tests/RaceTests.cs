/*
 * Drives the player car, PlayerCar_SUBARU, through frames of the race scene and checks its static
 * race state, wheel torques, HUD drawing and save files. Each test builds the race with Race() and
 * often runs the countdown first. It then sets input through Input.keys, Input.touches or clicks,
 * steps Loop.Frame and asserts. Tests that build more than one race call Loop.Reset between them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
    [Fact]
    public void R1_countdown_shows_3_2_1_GO_about_2_s_each_holding_the_car_then_starts_the_race()
    {
        PlayerCar_SUBARU car = Race();
        var pictures = new List<string>();
        var frames = new Dictionary<int, int>();
        float go = 0;
        // Go321Int counts 3, 2, 1, 0 and then goes negative, and the loop ends on the first frame
        // it drops below zero.
        while (PlayerCar_SUBARU.Go321Int > -1)
        {
            if (PlayerCar_SUBARU.Go321Int > 0)
            {
                // While a number is showing, the first checkpoint is not reached and the wheels
                // hold a brake torque of 2550.
                Assert.Equal(0, PlayerCar_SUBARU.Point1);
                Assert.Equal(2550, car.FrontLeftWheel.brakeTorque);
                Assert.Equal(2550, car.RealRightWheel.brakeTorque);
            }
            // Counts the frames spent on each value before stepping, so each count times Loop.step
            // gives that number's time on screen.
            frames[PlayerCar_SUBARU.Go321Int] = frames.GetValueOrDefault(PlayerCar_SUBARU.Go321Int) + 1;
            Loop.Frame();
            // Adds only pictures not seen before, so the list keeps the order in which each Go
            // picture first appears.
            pictures.AddRange(GUI.drawn.Select(d => d.content).Where(c => c.StartsWith("Go")).Except(pictures));
            if (go == 0 && PlayerCar_SUBARU.Go321Int == 0) go = Time.time;
        }
        Assert.Equal(new[] { "Go3", "Go2", "Go1", "GoGo" }, pictures);
        Assert.Equal(new[] { 3, 2, 1, 0 }, frames.Keys);
        Assert.All(frames.Values, count => Assert.InRange(count * Loop.step, 1.9f, 2.1f));
        Assert.Equal(1, PlayerCar_SUBARU.Point1);
        Assert.Equal(1, PlayerCar_SUBARU.WhatPoint);
        // startTime equals the time of the frame on which Go321Int first read 0, so the lap clock
        // runs from GO.
        Assert.Equal(go, PlayerCar_SUBARU.startTime);
        Assert.Equal(0, car.FrontLeftWheel.brakeTorque);

        // 200 frames later the counter rests at -2 and the GoGo picture is no longer drawn.
        Loop.Frame(200);
        Assert.Equal(-2, PlayerCar_SUBARU.Go321Int);
        Assert.DoesNotContain(GUI.drawn, d => d.content == "GoGo");
    }

    [Fact]
    public void R2_up_key_ramps_the_throttle_into_the_wheels_motor_torque()
    {
        PlayerCar_SUBARU car = Race();
        Countdown();
        Input.keys.Add("up");
        Loop.Frame(10);
        Assert.Equal(1, car.UP);
        Assert.Equal(0.45f, car.GetGkazi, 3);
        float ramping = car.FrontLeftWheel.motorTorque;
        // Each wheel gets a quarter of the engine torque times the first gear ratio, scaled by the
        // throttle: 0.45 after ten frames and 1 after thirty.
        Assert.Equal(car.EngineTorque / 4 * car.GearRatio[0] * car.GetGkazi, ramping, 2);
        Loop.Frame(20);
        Assert.Equal(1, car.GetGkazi, 3);
        Assert.Equal(car.EngineTorque / 4 * car.GearRatio[0], car.RealRightWheel.motorTorque, 2);
    }

    [Fact]
    public void R2_down_key_brakes_a_fast_car_still_rolling_forward()
    {
        PlayerCar_SUBARU car = Race();
        Countdown();
        car.rigidbody.velocity = new Vector3(30, 0, 0);
        foreach (WheelCollider wheel in new[] { car.FrontLeftWheel, car.FrontRightWheel, car.RealLeftWheel, car.RealRightWheel })
            wheel.rpm = 100;
        Input.keys.Add("down");
        Loop.Frame(3);
        Assert.Equal(1, car.DOWN);
        // At speed 30 with the wheels still turning forward, the down key brakes: 550 on the front
        // wheels and 570 on the rear, plus 50 for each brake upgrade, and the brake lights go to
        // intensity 6.
        Assert.Equal(550 + car.PosoUpgradeBrake * 50, car.FrontLeftWheel.brakeTorque);
        Assert.Equal(570 + car.PosoUpgradeBrake * 50, car.RealLeftWheel.brakeTorque);
        Assert.Equal(6, car.brakeLights.floats["_Intensity"]);
    }

    [Fact]
    public void R2_a_missing_front_left_wheel_leaves_the_other_wheels_driving_and_reversing()
    {
        PlayerCar_SUBARU car = Race();
        Countdown();
        car.FrontLeftWheel = null;
        Loop.Frame(2);
        Assert.True(car.RealRightWheel.motorTorque > 0);
        car.rigidbody.velocity = new Vector3(30, 0, 0);
        Input.keys.Add("down");
        Loop.Frame(30);
        Assert.True(car.RealRightWheel.motorTorque < 0);
    }

    [Fact]
    public void R2_on_screen_arrows_steer_when_no_key_is_held_pushing_sideways_up_to_750()
    {
        PlayerCar_SUBARU car = Race();
        Rect left = Scenes.Find<ArrowLEFT>().guiTexture.pixelInset;
        Rect up = Scenes.Find<_OKArrowUP>().guiTexture.pixelInset;
        // The touches rest one pixel inside the left and up arrows with no key held, so the arrows
        // set LEFT and UP.
        Input.touches = new[] { Resting(left.x + 1, left.y + 1), Resting(up.x + 1, up.y + 1) };
        car.rigidbody.velocity = new Vector3(10, 0, 0);
        Loop.Frame(2);
        Assert.Equal(1, PlayerCar_SUBARU.LEFT);
        Assert.Equal(1, car.UP);
        // Rigidbody.force only sums the forces applied, so it is cleared to measure a single
        // frame: at speed 10 the left turn pushes -900 × Loop.step × 10 on z.
        car.rigidbody.force = new Vector3();
        Loop.Frame();
        Assert.Equal(-900 * Loop.step * 10, car.rigidbody.force.z, 2);

        Input.touches = new Touch[0];
        // At speed 60 the right turn's sideways push is capped at 750.
        Input.keys.Add("right");
        car.rigidbody.velocity = new Vector3(60, 0, 0);
        Loop.Frame(2);
        Assert.Equal(0, PlayerCar_SUBARU.LEFT);
        Assert.Equal(1, PlayerCar_SUBARU.RIGHT);
        car.rigidbody.force = new Vector3();
        Loop.Frame();
        Assert.Equal(750, car.rigidbody.force.z, 2);
    }

    [Fact]
    public void R2_gears_shift_up_when_over_revving_and_down_when_under_revving()
    {
        PlayerCar_SUBARU car = Race();
        WheelCollider[] wheels = { car.FrontLeftWheel, car.FrontRightWheel, car.RealLeftWheel, car.RealRightWheel };
        foreach (WheelCollider wheel in wheels) wheel.rpm = 800;
        // At 800 rpm gear 0 shifts up to 1. At 450 rpm gear 3 falls back to 1 within two frames,
        // and at 100 rpm it drops to 0.
        Loop.Frame(2);
        Assert.Equal(1, car.CurrentGear);

        car.CurrentGear = 3;
        foreach (WheelCollider wheel in wheels) wheel.rpm = 450;
        Loop.Frame(2);
        Assert.Equal(1, car.CurrentGear);

        foreach (WheelCollider wheel in wheels) wheel.rpm = 100;
        Loop.Frame(2);
        Assert.Equal(0, car.CurrentGear);
    }

    [Fact]
    public void R3_nitro_button_adds_engine_torque_for_about_1_4_s()
    {
        PlayerCar_SUBARU car = Race();
        Countdown();
        Loop.Frame(2);
        float normal = car.EngineTorque;
        Click("Nitro");
        Loop.Frame(2);
        Assert.Equal(1, PlayerCar_SUBARU.NitroOn);
        // Two frames after the Nitro click the engine torque has gained 2200 × Loop.step × 80.4.
        // Nitro is still on at frame 68 and off by frame 74, with the torque restored.
        Assert.Equal(2200 * Loop.step * 80.4f, car.EngineTorque - normal, 1);
        Loop.Frame(66);
        Assert.Equal(1, PlayerCar_SUBARU.NitroOn);
        Loop.Frame(6);
        Assert.Equal(0, PlayerCar_SUBARU.NitroOn);
        Assert.Equal(normal, car.EngineTorque);
    }

    [Fact]
    public void R4_wheel_load_over_the_limit_breaks_the_suspension_while_the_shown_percent_climbs_and_decays()
    {
        PlayerCar_SUBARU car = Race();
        // The limit grows by 250 for each suspension upgrade, and a load of half the limit reads
        // 50 percent.
        float limit = 12200 + car.PosoUpgradeSuspension * 250;
        car.FrontLeftWheel.groundHit = new WheelHit { force = limit / 2 };
        Loop.Frame(10);
        Assert.Equal(50, car.SuspensionTisEkatoFloat, 2);
        // The whole-number percent climbs toward the load at 142 per second, so ten frames give
        // (int)(10 × Loop.step × 142).
        Assert.Equal((int)(10 * Loop.step * 142), car.SuspensionTisEkatoInt);
        car.FrontLeftWheel.groundHit = null;
        Loop.Frame(40);
        // With the wheel off the ground the shown percent decays, but after 40 frames it is still
        // between 30 and 49, and nothing breaks.
        Assert.InRange(car.SuspensionTisEkatoInt, 30, 49);
        Assert.Equal(0, PlayerCar_SUBARU.SuspensionBreak);

        car.FrontLeftWheel.groundHit = new WheelHit { force = 29000 };
        Loop.Frame();
        Assert.Equal(1, PlayerCar_SUBARU.SuspensionBreak);
    }

    [Fact]
    public void R4_ten_or_more_suspension_upgrades_raise_the_limit_by_a_further_4000()
    {
        JSelectMenu.PistaSelect = 1;
        JSelectMenu.PioJeepExo = 1;
        foreach (int upgrades in new[] { 9, 10 })
        {
            // Entry 19 holds the suspension upgrades of the car chosen by PioJeepExo 1.
            PlayerCar_SUBARU.FilesDataDim[19] = upgrades;
            PlayerCar_SUBARU car = Race();
            car.FrontLeftWheel.groundHit = new WheelHit { force = 9350 };
            Loop.Frame();
            // Nine upgrades give 12200 + 2250 = 14450, so a load of 9350 reads about 64.7 percent.
            // Ten give 12200 + 2500 + 4000 = 18700, so the same load reads 50.
            float limit = 12200 + upgrades * 250 + (upgrades >= 10 ? 4000 : 0);
            Assert.Equal(9350 / limit * 100, car.SuspensionTisEkatoFloat, 3);
            Loop.Reset();
        }
    }

    [Fact]
    public void R5_HUD_shows_power_coins_speed_and_the_lap_time()
    {
        PlayerCar_SUBARU car = Race();
        Countdown();
        PlayerCar_SUBARU.PosaCoinsWin = 7;
        Loop.Frame(100);
        Assert.True(Drawn("100%"));
        // At rest, the string ending in 7% shows x 1 and the speed reads -1. At speed 60 the
        // string shows x 2 and the speed reads 107 in green.
        Assert.True(Drawn("       x 1    7%"));
        Assert.True(Drawn("SPEED -1"));
        Assert.Matches(new Regex(@"^00:0[12]\.\d\d$"), car.LapTimeText.text);

        car.rigidbody.velocity = new Vector3(60, 0, 0);
        Loop.Frame();
        Assert.True(Drawn("       x 2    7%"));
        GUI.Item speed = GUI.drawn.Last(d => d.content == "SPEED 107");
        Assert.Equal(Color.green, speed.color);

        PlayerCar_SUBARU.startTime = Time.time - 65.5f;
        Loop.Frame(2);
        Assert.StartsWith("01:05.", car.LapTimeText.text);
    }

    [Fact]
    public void R5_power_colour_bands()
    {
        Race();
        var bands = new Dictionary<float, Color>
        {
            [25] = Color.red, [40] = new Color(1, 0.5f, 0, 1), [60] = Color.yellow, [80] = new Color(0.5f, 1, 0, 1), [81] = Color.green
        };
        foreach (KeyValuePair<float, Color> band in bands)
        {
            PlayerCar_SUBARU.Power = band.Key;
            Loop.Frame();
            // Power 25 is red, 40 orange, 60 yellow, 80 yellow-green and 81 green. The label is
            // the float followed by %, so 25 draws as 25%.
            Assert.Equal(band.Value, GUI.drawn.Last(d => d.content == band.Key + "%").color);
        }
    }

    [Fact]
    public void R6_pause_stops_time_Play_resumes_Restart_and_Leave_load_levels()
    {
        PlayerCar_SUBARU car = Race();
        Click("Pause");
        // Pause sets the time scale to 0, so five frames leave Time.time unchanged.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Drawn("Play") && Drawn("Restart") && Drawn("Leave"));
        float stopped = Time.time;
        Loop.Frame(5);
        Assert.Equal(stopped, Time.time);
        Click("Play");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, car.PauseMenu);

        Click("Pause");
        // Restart reloads level 1 with a new player car. Leave loads level 0 with time running
        // again.
        Click("Restart");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotSame(car, Scenes.Find<PlayerCar_SUBARU>());
        Loop.Frame();
        Click("Pause");
        Click("Leave");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Scenes.Find<PlayerCar_SUBARU>());
        Assert.NotNull(Scenes.Find<GuiMoveOtanTouchOthoni>());
    }

    [Fact]
    public void R7_finish_saves_coins_and_lap_time_marks_ok_and_Next_loads_the_next_track()
    {
        PlayerCar_SUBARU car = Race();
        Countdown();
        Loop.Frame(50);
        PlayerCar_SUBARU.PosaCoinsWin = 12;
        PlayerCar_SUBARU.Point2 = PlayerCar_SUBARU.Point3 = PlayerCar_SUBARU.Point4 = 1;
        Loop.Frame(2);
        Assert.Equal(2, car.PauseMenu);
        // Finishing adds the 12 coins to entry 1 of the save data and writes it to disk, so the
        // 500 held there becomes 512.
        Assert.Equal(512, PlayerCar_SUBARU.FilesDataDim[1]);
        Assert.Equal("512", File.ReadAllLines(Path.Combine(data, FILES_DATA.fileName))[1]);
        string[] records = File.ReadAllLines(Path.Combine(data, FILES.fileName));
        Assert.Equal(new[] { "00:00.00", car.LapTimeText.text, "00:00.00", "ok" }, records.Skip(4).Take(4));
        Assert.Matches(@"^00:0\d\.\d\d$", car.LapTimeText.text);
        Assert.Equal(1, PlayerCar_SUBARU.YouWinPosition);
        Assert.True(Drawn(" ** 12") && Drawn("Restart") && Drawn("Leave"));

        Click("Next");
        Assert.Equal(3, JSelectMenu.PistaSelect);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void R7_the_lap_time_replaces_the_second_record_only_when_faster()
    {
        foreach (string saved in new[] { "00:00.50", "09:59.00" })
        {
            File.WriteAllLines(Path.Combine(data, FILES.fileName),
                new[] { "00:00.00", "00:00.00", "00:00.00", "no", "00:00.00", saved, "00:00.00", "no" });
            JSelectMenu.PistaSelect = 0;
            PlayerCar_SUBARU car = Race();
            Countdown();
            Loop.Frame(50);
            PlayerCar_SUBARU.Point2 = PlayerCar_SUBARU.Point3 = PlayerCar_SUBARU.Point4 = 1;
            Loop.Frame(2);
            // A saved 00:00.50 is faster than any lap run here, so it stays; 09:59.00 is slower
            // and is replaced by the lap text.
            string kept = saved == "00:00.50" ? saved : car.LapTimeText.text;
            Assert.Equal(kept, File.ReadAllLines(Path.Combine(data, FILES.fileName))[5]);
            Loop.Reset();
        }
    }

    [Fact]
    public void R7_power_0_ends_the_race_as_a_loss_with_no_ok_mark()
    {
        PlayerCar_SUBARU car = Race();
        Countdown();
        PlayerCar_SUBARU.Power = 0;
        Loop.Frame(3);
        // Power 0 ends the race as a loss: WhatPoint becomes 99, the win position is 0, the mark
        // stays no and no Next button is drawn.
        Assert.Equal(2, car.PauseMenu);
        Assert.Equal(99, PlayerCar_SUBARU.WhatPoint);
        Assert.Equal(0, PlayerCar_SUBARU.YouWinPosition);
        Assert.Equal("no", PlayerCar_SUBARU.OkNoPinakas[1]);
        Assert.True(Drawn("Try Again !!!") && Drawn("YouLose"));
        Assert.False(Drawn("Next"));
    }

    [Fact]
    public void R8_the_chosen_camera_is_active_with_its_distance_and_height()
    {
        JSelectMenu.WhatCameraSelect = 6;
        PlayerCar_SUBARU car = Race();
        // Choice 6 activates only the third camera, with distance 2 and height 1.2.
        Assert.Equal(new[] { false, false, true, false, false },
            new[] { car.Camera1, car.Camera2, car.Camera3, car.Camera4, car.Camera5 }.Select(c => c.activeSelf));
        Assert.Equal(2f, car.CameraDistanceSave);
        Assert.Equal(1.2f, JSelectMenu.CameraHeight);
    }

    [Fact]
    public void R8_camera_choice_outside_2_to_8_folds_to_2()
    {
        foreach (int choice in new[] { 0, 1, 9 })
        {
            JSelectMenu.WhatCameraSelect = choice;
            PlayerCar_SUBARU car = Race();
            // Choices 0, 1 and 9 all become 2, which means the first camera, distance 18 and
            // height 9.
            Assert.Equal(2, JSelectMenu.WhatCameraSelect);
            Assert.True(car.Camera1.activeSelf && !car.Camera2.activeSelf);
            Assert.Equal(18f, car.CameraDistanceSave);
            Assert.Equal(9f, JSelectMenu.CameraHeight);
            Loop.Reset();
        }
    }

    [Fact]
    public void R9_started_without_the_menu_creates_the_save_file_and_sets_up_the_car_from_it()
    {
        PlayerCar_SUBARU car = Race();
        Assert.Equal(2, JSelectMenu.PistaSelect);
        Assert.Equal(1, JSelectMenu.AllLevelUnLockAndMoneyButton);
        Assert.Equal(70, File.ReadAllLines(Path.Combine(data, FILES_DATA.fileName)).Length);
        // The one engine upgrade in the fresh file gives 300 + 50 = 350 torque.
        Assert.Equal(300 + 1 * 50, car.SaveEngineTorque);
        Assert.Equal(160, car.FrontLeftWheel.suspensionSpring.spring);
        Assert.Equal(23, car.rigidbody.mass);
    }

    [Fact]
    public void R9_the_car_takes_its_own_upgrade_slots_from_a_saved_file()
    {
        FILES_DATA.ResetFile();
        FILES_DATA.ReadFile();
        PlayerCar_SUBARU.FilesDataDim[22] = 3;
        PlayerCar_SUBARU.FilesDataDim[23] = 10;
        PlayerCar_SUBARU.FilesDataDim[24] = 4;
        PlayerCar_SUBARU.FilesDataDim[25] = 2;
        FILES_DATA.SaveFile();
        // Clearing the in-memory entry after saving checks that the race reads slots 22 to 25 back
        // from the file for car 2; engine 3 gives 300 + 3 × 50 = 450.
        PlayerCar_SUBARU.FilesDataDim[22] = 0;
        JSelectMenu.PioJeepExo = 2;
        PlayerCar_SUBARU car = Race();
        Assert.Equal(450, car.SaveEngineTorque);
        Assert.Equal(10, car.PosoUpgradeSuspension);
        Assert.Equal(4, car.PosoUpgradeWheels);
        Assert.Equal(2, car.PosoUpgradeBrake);
    }
}
