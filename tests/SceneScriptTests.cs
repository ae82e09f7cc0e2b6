/*
 * Runs the smaller scene scripts one frame at a time and checks each against its rule. They cover
 * traffic cars, wheel meshes and skids, the steering wheel, the speedometer, the camera point,
 * particle effects, touch buttons, the menu scroll and the drive script. Most tests build the race
 * with Race() and find each script's object through Scenes.Find. The drive tests build their own
 * bare object.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneScriptTests : SceneTest
{
    [Fact]
    public void T1_traffic_car_drives_under_its_top_speed_and_brakes_when_the_race_is_over()
    {
        Race();
        SubaruOther other = Scenes.Find<SubaruOther>();
        // The traffic car drives its front wheels with 16 torque. At MaxTaxitita it cuts power
        // without braking, and once WhatPoint is 4 it brakes with 250.
        Assert.Equal(16, other.FrontLeftWheel.motorTorque);
        Assert.Equal(0, other.RealLeftWheel.motorTorque);

        other.rigidbody.velocity = new Vector3(other.MaxTaxitita, 0, 0);
        Loop.Frame();
        Assert.Equal(0, other.FrontRightWheel.motorTorque);
        Assert.Equal(0, other.FrontRightWheel.brakeTorque);

        other.rigidbody.velocity = new Vector3();
        PlayerCar_SUBARU.WhatPoint = 4;
        Loop.Frame();
        Assert.Equal(250, other.FrontLeftWheel.brakeTorque);
        Assert.Equal(0, other.FrontLeftWheel.motorTorque);
    }

    [Fact]
    public void T1_traffic_car_is_destroyed_once_14_behind_the_player()
    {
        PlayerCar_SUBARU car = Race();
        SubaruOther other = Scenes.Find<SubaruOther>();
        car.transform.position = new Vector3(100, 0.5f, 0);
        other.transform.position = new Vector3(86, 0.5f, 3);
        // With the traffic car 14 behind the player on x it stays; at 15 behind it is destroyed.
        Loop.Frame();
        Assert.Same(other, Scenes.Find<SubaruOther>());
        other.transform.position = new Vector3(85, 0.5f, 3);
        Loop.Frame();
        Assert.Null(Scenes.Find<SubaruOther>());
    }

    [Fact]
    public void W1_wheel_mesh_rests_on_the_ground_or_hangs_and_turns_with_rpm()
    {
        PlayerCar_SUBARU car = Race();
        WheelAlignment_Script mesh = Scenes.Find<WheelAlignment_Script>();
        WheelCollider wheel = mesh.CorrespondingCollider;
        Physics.groundHeight = 0.2f;
        wheel.rpm = 50;
        Loop.Frame(2);
        // The ray hits flat ground at groundHeight, so the mesh centre sits one radius above 0.2.
        Assert.Equal(0.2f + wheel.radius, mesh.transform.position.y, 4);
        Vector3 turn = (Quaternion.Inverse(wheel.transform.rotation) * mesh.transform.rotation).eulerAngles;
        // The turn checked is 50 × 6 × Loop.step degrees: one frame's worth at 6 degrees a second
        // per rpm, since one turn a minute is 360 / 60.
        Assert.Equal(50 * 6 * Loop.step, turn.x, 2);

        Physics.groundHeight = -5;
        Loop.Frame();
        // With the ground out of reach, the mesh hangs the full suspension distance below the
        // collider.
        Assert.Equal(wheel.transform.position.y - wheel.suspensionDistance, mesh.transform.position.y, 4);
    }

    [Fact]
    public void W1_side_slip_over_6_leaves_skid_clones_until_30_stand()
    {
        PlayerCar_SUBARU car = Race();
        WheelCollider wheel = Scenes.Find<WheelAlignment_Script>().CorrespondingCollider;
        wheel.groundHit = new WheelHit { sidewaysSlip = -5 };
        Loop.Frame();
        // SkidMetritis takes the slip's size, 5 for -5, and a slip of 5 leaves no skid clones.
        Assert.Equal(5, PlayerCar_SUBARU.SkidMetritis);
        Assert.Empty(GameObject.FindGameObjectsWithTag("XomaClone"));

        wheel.groundHit = new WheelHit { sidewaysSlip = 7 };
        Loop.Frame(40);
        Assert.Equal(7, PlayerCar_SUBARU.SkidMetritis);
        // A slip of 7 leaves clones tagged XomaClone, which stop at 30 within 40 frames, and
        // PosaFindXomaClone reports the same 30.
        Assert.Equal(30, GameObject.FindGameObjectsWithTag("XomaClone").Length);
        Assert.Equal(30, PlayerCar_SUBARU.PosaFindXomaClone);
    }

    [Fact]
    public void W2_steering_wheel_turns_with_TimoniStribi_and_returns_to_centre()
    {
        PlayerCar_SUBARU car = Race();
        Transform steeringWheel = Scenes.Find<Timoni>().transform;
        car.TURN = 1;
        Loop.Frame();
        Assert.True(PlayerCar_SUBARU.TimoniStribi > 0);
        // After one frame, the steering wheel's local y angle is Loop.step × TimoniStribi × 15.
        Assert.Equal(Loop.step * PlayerCar_SUBARU.TimoniStribi * 15, steeringWheel.localEulerAngles.y, 3);

        Loop.Frame(60);
        Assert.Equal(0, PlayerCar_SUBARU.TimoniStribi, 3);
        float y = steeringWheel.localEulerAngles.y;
        // Angles wrap at 360, so the smaller of y and 360 - y is the distance from centre, and it
        // must be under one frame's 260 × Loop.step.
        Assert.True(Math.Min(y, 360 - y) < 260 * Loop.step);
    }

    [Fact]
    public void W3_speedometer_draws_the_dial_and_the_needle_turned_by_speed_times_5()
    {
        PlayerCar_SUBARU car = Race();
        car.rigidbody.velocity = new Vector3(10, 0, 0);
        Loop.Frame(2);
        Assert.Equal(0, GUI.drawn.Find(d => d.content == "StrofometroKantran").angle);
        // At speed 10 the needle turns 10 × 5 = 50 degrees while the dial stays at 0.
        Assert.Equal(50, GUI.drawn.Find(d => d.content == "StrofometroDiktis").angle, 3);
    }

    [Fact]
    public void C1_camera_point_trails_the_car_x_by_8_plus_VelocityCameras_over_2_5_and_takes_its_y()
    {
        PlayerCar_SUBARU car = Race();
        car.transform.position = new Vector3(100, 0.25f, 0);
        PlayerCar_SUBARU.VelocityCameras = 25;
        Loop.Frame();
        Vector3 point = Scenes.Find<ForCamerasPoint>().transform.position;
        // The point trails the car by 8 + 25 / 2.5 = 18, so from x 100 it sits at 82.
        Assert.Equal(82, point.x, 3);
        Assert.Equal(0.25f, point.y);
    }

    [Fact]
    public void P1_flame_fire_and_fireworks_follow_the_race_state()
    {
        Race();
        ParticleEmitter flame = Scenes.Find<FlogaSkasimata>().particleEmitter;
        ParticleEmitter fire = Scenes.Find<FotiaCar>().particleEmitter;
        ParticleEmitter fireworks = Scenes.Find<FlogesWinTermatismos>().particleEmitter;
        Assert.False(flame.emit || fire.emit || fireworks.emit);
        Assert.Equal(0.6f, fireworks.maxEnergy);

        // FlogaOn lights the flame, which goes out within 30 frames. Win position 3 lights the
        // fireworks and 4 stops them, and power 0 lights the car fire.
        PlayerCar_SUBARU.FlogaOn = 1;
        PlayerCar_SUBARU.YouWinPosition = 3;
        Loop.Frame();
        Assert.True(flame.emit && fireworks.emit);
        Loop.Frame(30);
        Assert.False(flame.emit);

        PlayerCar_SUBARU.YouWinPosition = 4;
        PlayerCar_SUBARU.Power = 0;
        Loop.Frame();
        Assert.True(fire.emit);
        Assert.False(fireworks.emit);
    }

    [Fact]
    public void I1_a_resting_touch_presses_each_button_and_no_touch_clears_it()
    {
        Race();
        var buttons = new (GUITexture texture, Func<float> press)[]
        {
            (Scenes.Find<_OKArrowUP>().guiTexture, () => _OKArrowUP.PressUP),
            (Scenes.Find<ArrowDOWN>().guiTexture, () => ArrowDOWN.PressDOWN),
            (Scenes.Find<ArrowLEFT>().guiTexture, () => ArrowLEFT.PressLEFT),
            (Scenes.Find<ArrowRIGHT>().guiTexture, () => ArrowRIGHT.PressRIGHT),
            (Scenes.Find<ArrowNitro>().guiTexture, () => ArrowNitro.PressNITRO)
        };
        foreach (var button in buttons)
        {
            Rect rect = button.texture.pixelInset;
            // A touch resting five pixels inside a button's pixelInset presses it, and an empty
            // touch list releases it on the next frame.
            Input.touches = new[] { Resting(rect.x + 5, rect.y + 5) };
            Loop.Frame();
            Assert.Equal(1, button.press());
            Input.touches = new Touch[0];
            Loop.Frame();
            Assert.Equal(0, button.press());
        }
    }

    [Fact]
    public void I1_a_moving_touch_does_not_press_and_a_second_resting_touch_does()
    {
        Race();
        Rect rect = Scenes.Find<ArrowLEFT>().guiTexture.pixelInset;
        Touch moving = Resting(rect.x + 5, rect.y + 5);
        // A touch in the Moved phase does not press. A resting touch presses even when it is
        // second in the list.
        moving.phase = TouchPhase.Moved;
        Input.touches = new[] { moving };
        Loop.Frame();
        Assert.Equal(0, ArrowLEFT.PressLEFT);

        Input.touches = new[] { Resting(500, 500), Resting(rect.x + 5, rect.y + 5) };
        Loop.Frame();
        Assert.Equal(1, ArrowLEFT.PressLEFT);
    }

    [Fact]
    public void I1_lifting_the_finger_off_a_button_clears_it_while_another_finger_stays_down()
    {
        Race();
        Rect left = Scenes.Find<ArrowLEFT>().guiTexture.pixelInset;
        Rect up = Scenes.Find<_OKArrowUP>().guiTexture.pixelInset;
        Input.touches = new[] { Resting(500, 500), Resting(left.x + 5, left.y + 5) };
        Loop.Frame();
        // Moving the second finger from the left arrow to the up arrow releases left and presses
        // up. Lifting it releases up while the first finger still rests away from the buttons.
        Input.touches = new[] { Resting(500, 500), Resting(up.x + 5, up.y + 5) };
        Loop.Frame();
        Assert.Equal(0, ArrowLEFT.PressLEFT);
        Assert.Equal(1, _OKArrowUP.PressUP);
        Input.touches = new[] { Resting(500, 500) };
        Loop.Frame();
        Assert.Equal(0, _OKArrowUP.PressUP);
    }

    [Fact]
    public void I2_menu_swipe_or_horizontal_key_sets_the_scroll_speed()
    {
        Scenes.Build(0);
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(100, 0) } };
        Loop.Frame();
        // A 100-pixel swipe sets the scroll speed to 100 × Loop.step × 9. With Screen.width 1200
        // and the left key held it reads 100 × Loop.step × 18 - 2, and with no input it returns to
        // 0.
        Assert.Equal(100 * Loop.step * 9, JSelectCountry.GuiHowFastMoveLR, 3);

        Screen.width = 1200;
        Input.keys.Add("left");
        Loop.Frame();
        Assert.Equal(100 * Loop.step * 18 - 2, JSelectCountry.GuiHowFastMoveLR, 3);

        Input.touches = new Touch[0];
        Input.keys.Clear();
        Loop.Frame();
        Assert.Equal(0, JSelectCountry.GuiHowFastMoveLR);
    }

    /// <summary>
    /// Builds a bare object with the Rigidbody and AudioSource the drive script works with, outside
    /// any race scene.
    /// </summary>
    private static drive Drive()
    {
        GameObject body = new GameObject("Jeep");
        body.AddComponent<Rigidbody>();
        body.AddComponent<AudioSource>();
        return body.AddComponent<drive>();
    }

    [Fact]
    public void D1_buttons_and_keys_drive_the_object_forward_and_turn_it_with_pitch_capped_at_2()
    {
        drive jeep = Drive();
        Input.keys.Add("up");
        Input.keys.Add("right");
        Loop.Frame(100);
        Assert.True(jeep.throttle > 1 && jeep.steer > 1);
        Assert.True(jeep.transform.position.magnitude > 1);
        Assert.InRange(jeep.transform.eulerAngles.y, 1, 359);
        // Held keys push throttle and steer above 1 in 100 frames, moving and turning the object,
        // and the engine pitch follows throttle / 4 + 1.
        Assert.Equal(jeep.throttle / 4 + 1, jeep.GetComponent<AudioSource>().pitch, 3);

        Loop.Reset();
        jeep = Drive();
        Click("up");
        Click("left");
        // One up click gives Bthrottle 0.099 and one left click gives Bsteer -0.3. Down and right
        // bring both back near 0, and fifty up clicks hold the pitch at its cap of 2.
        Assert.Equal(0.099f, jeep.Bthrottle, 3);
        Assert.Equal(-0.3f, jeep.Bsteer, 2);
        Click("Down");
        Click("right");
        Assert.True(jeep.Bthrottle < 0.01f && jeep.Bsteer > -0.01f);
        for (int i = 0; i < 50; i++) Click("up");
        Assert.Equal(2, jeep.GetComponent<AudioSource>().pitch);
    }

    [Fact]
    public void D1_steer_from_either_arrow_key_comes_back_to_centre()
    {
        drive jeep = Drive();
        foreach (string key in new[] { "left", "right" })
        {
            Input.keys.Add(key);
            Loop.Frame(10);
            Assert.True(Math.Abs(jeep.steer) > 1);
            Input.keys.Clear();
            // Once the key is released, 30 frames bring steer back under 0.1 from either side.
            Loop.Frame(30);
            Assert.True(Math.Abs(jeep.steer) < 0.1f);
        }
    }
}
