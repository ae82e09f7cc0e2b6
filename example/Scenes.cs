// Unity's part for the game's scenes: each level is built from the game's classes with the values that
// its scene would hold (blank named textures stand in for the art), and the physics engine is stood in
// for by Step, in a few lines.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>Builds level 1, the race, or level 0, the menu, into the scene.</summary>
    public static void Build(int level)
    {
        // Reset at each build; Step places every wheel's ground contact at this height.
        Physics.groundHeight = 0;
        // Any level other than 0, such as the one Next loads, builds the same race.
        if (level == 0) new GameObject("Menu").AddComponent<GuiMoveOtanTouchOthoni>();
        else Race();
    }

    /// <summary>The first live component of that type in the scene, or null.</summary>
    public static T Find<T>() where T : Component
    {
        // Searches Loop.objects in the order they were created, so with two cars the first one
        // built is returned.
        return Loop.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    private static Texture Art(string name)
    {
        // The name is what GUI.drawn records and what Program's Click matches, so Art("Pause")
        // drawn as a button is pressed by Click("Pause").
        return new Texture { name = name, height = 256 };
    }

    private static WheelCollider Wheel(GameObject body, string name, float x, float z)
    {
        GameObject wheel = new GameObject(name);
        // Step finds a body's wheels by transform.parent, so a wheel collider not parented to its
        // body here is never turned or moved.
        wheel.transform.parent = body.transform;
        wheel.transform.localPosition = new Vector3(x, 0, z);
        WheelCollider collider = wheel.AddComponent<WheelCollider>();
        // Step turns rpm into speed with this radius.
        collider.radius = 0.4f;
        return collider;
    }

    private static T Emitter<T>(string name) where T : MonoBehaviour
    {
        GameObject effect = new GameObject(name);
        // The ParticleEmitter sits on the same object as the script, where Program reads it
        // through particleEmitter.
        effect.AddComponent<ParticleEmitter>();
        return effect.AddComponent<T>();
    }

    private static void Arrow<T>(string name, float x) where T : MonoBehaviour
    {
        GameObject arrow = new GameObject(name);
        // The inset is the area that HitTest accepts: ArrowUP covers x 900 to 1000 and y 20 to
        // 120, so a touch at (950, 50) presses it and one at (1000, 50) does not.
        arrow.AddComponent<GUITexture>().pixelInset = new Rect(x, 20, 100, 100);
        arrow.AddComponent<T>();
    }

    private static void Race()
    {
        GameObject car = new GameObject("PlayerCar");
        car.transform.position = new Vector3(0, 0.5f, 0);
        car.AddComponent<Rigidbody>();
        PlayerCar_SUBARU player = car.AddComponent<PlayerCar_SUBARU>();
        player.FrontLeftWheel = Wheel(car, "FrontLeftWheel", -0.8f, 1.3f);
        player.FrontRightWheel = Wheel(car, "FrontRightWheel", 0.8f, 1.3f);
        player.RealLeftWheel = Wheel(car, "RealLeftWheel", -0.8f, -1.3f);
        player.RealRightWheel = Wheel(car, "RealRightWheel", 0.8f, -1.3f);
        player.GearRatio = new float[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
        // Above MaxEngineRPM (3100), so that the engine still has torque when it revs into an upshift.
        player.MaxStrofes = 3500;
        player.Camera1 = new GameObject("Camera1");
        player.Camera2 = new GameObject("Camera2");
        player.Camera3 = new GameObject("Camera3");
        player.Camera4 = new GameObject("Camera4");
        player.Camera5 = new GameObject("Camera5");
        player.LapTimeText = new GameObject("LapTimeText").AddComponent<GUIText>();
        player.LapTimeTextShadow = new GameObject("LapTimeTextShadow").AddComponent<GUIText>();
        player.SpeedText = new GameObject("SpeedText").AddComponent<GUIText>();
        player.brakeLights = new Material { name = "BrakeLights" };
        player.Go3Texture = Art("Go3");
        player.Go2Texture = Art("Go2");
        player.Go1Texture = Art("Go1");
        player.GoGoTexture = Art("GoGo");
        player.SuspensionTisEkatoTexture = Art("Suspension");
        player.PosaCoinsWinTexture = Art("Coins");
        player.PauseTexture = Art("Pause");
        player.PlayTexture = Art("Play");
        player.PauseLabelTexture = Art("Paused");
        player.RestartTexture = Art("Restart");
        player.LeaveTexture = Art("Leave");
        player.NextTexture = Art("Next");
        player.YouWinTexture = Art("YouWin");
        player.YouLoseTexture = Art("YouLose");
        player.YouWin1osTexture = Art("YouWin1os");

        GameObject skid = new GameObject("Xoma");
        skid.tag = "XomaClone";
        // Kept inactive, so Loop runs none of its scripts.
        skid.SetActive(false);
        foreach (WheelCollider wheel in new[] { player.FrontLeftWheel, player.FrontRightWheel, player.RealLeftWheel, player.RealRightWheel })
        {
            // The meshes are separate objects, not children of the car, and carry no
            // WheelCollider, so Step never counts them as wheels.
            WheelAlignment_Script mesh = new GameObject(wheel.gameObject.name + "Mesh").AddComponent<WheelAlignment_Script>();
            mesh.CorrespondingCollider = wheel;
            mesh.SlipPrefab = skid;
        }

        GameObject steeringWheel = new GameObject("Timoni");
        steeringWheel.transform.parent = car.transform;
        steeringWheel.AddComponent<Timoni>();

        GameObject speedometer = new GameObject("Strofometro");
        speedometer.AddComponent<StrofometroKantran>().icon = Art("StrofometroKantran");
        speedometer.AddComponent<StrofometroDiktis>().icon = Art("StrofometroDiktis");

        GameObject cameraPoint = new GameObject("ForCamerasPoint");
        cameraPoint.AddComponent<ForCamerasPoint>().Jeep = car;
        cameraPoint.AddComponent<ForCamerasMoveTarget>().Jeep = car;

        Emitter<FlogaSkasimata>("FlogaSkasimata");
        Emitter<FotiaCar>("FotiaCar");
        Emitter<FlogesWinTermatismos>("FlogesWinTermatismos");

        Arrow<_OKArrowUP>("ArrowUP", 900);
        Arrow<ArrowDOWN>("ArrowDOWN", 780);
        Arrow<ArrowLEFT>("ArrowLEFT", 20);
        Arrow<ArrowRIGHT>("ArrowRIGHT", 140);
        Arrow<ArrowNitro>("ArrowNitro", 660);

        GameObject traffic = new GameObject("SubaruOther");
        // Starts 40 units ahead of the player on x and 3 to the side on z; Step moves bodies only
        // along x, so the two cars never meet.
        traffic.transform.position = new Vector3(40, 0.5f, 3);
        traffic.AddComponent<Rigidbody>();
        SubaruOther other = traffic.AddComponent<SubaruOther>();
        other.FrontLeftWheel = Wheel(traffic, "FrontLeftWheel", -0.8f, 1.3f);
        other.FrontRightWheel = Wheel(traffic, "FrontRightWheel", 0.8f, 1.3f);
        other.RealLeftWheel = Wheel(traffic, "RealLeftWheel", -0.8f, -1.3f);
        other.RealRightWheel = Wheel(traffic, "RealRightWheel", 0.8f, -1.3f);
        // The traffic car's own object.
        other.CARforDestroy = traffic;
    }

    /// <summary>
    /// The physics engine's part, after FixedUpdate: motor torque speeds each wheel up and brake
    /// torque slows it to a stop, each wheel presses on the ground with a quarter of its body's
    /// weight, and the wheels' mean rpm carries the body along x.
    /// </summary>
    public static void Step()
    {
        // deltaTime already includes timeScale, and Loop calls this only while timeScale is above
        // 0, so dt is positive here.
        float dt = Time.deltaTime;
        foreach (Rigidbody body in Loop.objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null).ToList())
        {
            // A body's wheels are the WheelColliders whose parent is that body's transform.
            WheelCollider[] wheels = Loop.objects.Select(o => o.GetComponent<WheelCollider>())
                .Where(w => w != null && w.transform.parent == body.transform).ToArray();
            // A Rigidbody with no wheel children is left where it is.
            if (wheels.Length == 0) continue;
            foreach (WheelCollider wheel in wheels)
            {
                // Motor torque adds 2 rpm per unit per second: a torque of 100 at dt 0.02 adds 4
                // rpm.
                float rpm = wheel.rpm + wheel.motorTorque * 2 * dt;
                float brake = wheel.brakeTorque * 2 * dt;
                // Braking only slows a wheel toward 0 and never turns it backwards: rpm 10 with
                // brake torque 100 loses 4 and becomes 6, while rpm 3 becomes 0.
                wheel.rpm = Math.Abs(rpm) <= brake ? 0 : rpm - Math.Sign(rpm) * brake;
                Vector3 contact = wheel.transform.position;
                // Each wheel carries a quarter of the body's weight; the contact point is straight
                // below the wheel, at the ground height.
                wheel.groundHit = new WheelHit { force = body.mass * 9.81f / 4, point = new Vector3(contact.x, Physics.groundHeight, contact.z) };
            }
            // The mean rpm times the circumference, over 60, gives units per second, using the
            // first wheel's radius for every wheel: a mean of 600 rpm with radius 0.4 gives 600 ×
            // 2.513 / 60 ≈ 25.1.
            float speed = wheels.Average(w => w.rpm) * 2 * (float)Math.PI * wheels[0].radius / 60;
            body.velocity = new Vector3(speed, 0, 0);
            // The position moves straight along x whatever way the body faces; at 25.1 per second
            // and dt 0.02 that is about 0.5 per frame.
            body.transform.position = body.transform.position + new Vector3(speed * dt, 0, 0);
        }
    }
}
