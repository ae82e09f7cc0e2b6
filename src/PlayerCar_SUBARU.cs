/*
 * Drives a four-wheeled player car built on Unity WheelColliders and draws its HUD, start
 * countdown, pause menu and result screen. Update turns keyboard or touch input into the UP, DOWN,
 * LEFT and RIGHT flags, times the lap, runs nitro and picks a gear. FixedUpdate reads the wheel
 * ground forces, turns the pedal value GKAZI into motor torque, brakes and tire grip, then applies
 * suspension squat and sideways forces. State is shared through public static fields and through
 * JSelectMenu, FILES and FILES_DATA. Awake must create the audio sources first, and PauseMenu 2
 * halts Update and FixedUpdate so OnGUI runs the result screen alone.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerCar_SUBARU : MonoBehaviour
{
    private PlayerCar_SUBARU car;

    /// <summary>
    /// OnGUI picks one of these three skins by screen width on each call: below 500 pixels
    /// GuiSkin1, below 1200 GuiSkin2, otherwise GuiSkin3. The result screen switches to GuiSkin3
    /// for its reward line.
    /// </summary>
    public GUISkin GuiSkin1;

    public GUISkin GuiSkin2;

    public GUISkin GuiSkin3;

    /// <summary>
    /// Shared save-data table of 100 floats. Index 1 holds the coin total that CheckIfPoint adds to
    /// at the finish. Each car number PioJeepExo owns four slots starting at PioJeepExo*4+14, for
    /// engine, suspension, wheel and brake levels: car 1 reads indices 18 to 21 and car 12 reads 62
    /// to 65.
    /// </summary>
    [NonSerialized] public static float[] FilesDataDim = new float[100];

    /// <summary>
    /// Per-track record strings indexed by PistaSelect-1. CheckIfPoint cuts each entry with
    /// Substring at 0, 3 and 6, so every entry must be at least eight characters in "MM:SS.hh" form
    /// with digits in those places, or the parse throws.
    /// </summary>
    [NonSerialized] public static UnityScript.Lang.Array Recors1 = new UnityScript.Lang.Array();

    /// <summary>
    /// This is the only record list that CheckIfPoint compares against and writes to when a lap
    /// finishes.
    /// </summary>
    [NonSerialized] public static UnityScript.Lang.Array Recors2 = new UnityScript.Lang.Array();

    [NonSerialized] public static UnityScript.Lang.Array Recors3 = new UnityScript.Lang.Array();

    [NonSerialized] public static UnityScript.Lang.Array Recors3Ckeck = new UnityScript.Lang.Array();

    /// <summary>
    /// Per-track status list indexed by PistaSelect-1. A finished race that was not lost stores
    /// "ok" in the track's slot.
    /// </summary>
    [NonSerialized] public static UnityScript.Lang.Array OkNoPinakas = new UnityScript.Lang.Array();

    /// <summary>
    /// Base volume for every audio source. Awake multiplies it by 0.4 and derives each source's
    /// volume from the result. CheckGkazi uses half of it for impact sounds, and CheckIfPoint sets
    /// it to 0 when the race ends.
    /// </summary>
    public float CarVolume = 1f;

    public AudioClip DCar;

    public AudioClip CarHitSound;

    public AudioClip CoinGetSound;

    public AudioClip XomaSound;

    public AudioClip DWinSound;

    public AudioClip DGo321Sound;

    public AudioClip DGoGoSound;

    public AudioClip DSkasimataSound;

    public AudioClip DSkidSound;

    /// <summary>
    /// Looping engine sound. CheckGkazi sets its pitch from GKAZI during the countdown and from
    /// EngineRPM afterwards. The result screen keeps updating the pitch and fades the volume.
    /// </summary>
    private AudioSource CarAudio;

    private AudioSource CarHitAudio;

    private AudioSource CoinGetAudio;

    private AudioSource XomaAudio;

    /// <summary>
    /// Clipless source used for PlayOneShot of the hit clip, with a volume scale of 0, on pause and
    /// at the finish. CheckGkazi resets its volume to half of CarVolume on every physics step.
    /// </summary>
    private AudioSource GenikoAudio;

    private AudioSource WinAudio;

    private AudioSource Go321Audio;

    private AudioSource GoGoAudio;

    private AudioSource SkasimataAudio;

    private AudioSource SkidAudio;

    public GameObject Camera1;

    public GameObject Camera2;

    public GameObject Camera3;

    public GameObject Camera4;

    public GameObject Camera5;

    public Material brakeLights;

    /// <summary>
    /// Event counters. Any value above 0 makes CheckGkazi play the matching sound and set the
    /// counter back to 0 in the same step, so several events between two physics steps produce one
    /// sound.
    /// </summary>
    [NonSerialized] public static int CarHit;

    [NonSerialized] public static int CoinGet;

    public float FrontLeftWheelrpm;

    public float FrontRightWheelrpm;

    public float RealLeftWheelrpm;

    public float RealRightWheelrpm;

    public WheelCollider FrontLeftWheel;

    public WheelCollider FrontRightWheel;

    public Transform CenterOfMass;

    public WheelCollider RealLeftWheel;

    public WheelCollider RealRightWheel;

    /// <summary>
    /// SkidMetritis lowers front side grip in CheckGkazi by SkidMetritis/60. Its sign also starts
    /// or stops the skid loop.
    /// </summary>
    [NonSerialized] public static float SkidOn;

    [NonSerialized] public static float SkidMetritis;

    /// <summary>
    /// Checkpoint flags. The countdown sets Point1 and WhatPoint to 1 and starts the clock, and the
    /// lap counts as finished when Point1 to Point4 are all 1. WhatPoint 99 marks a lost race. The
    /// result screen holds the flags at 9999, and its buttons reset them to 0.
    /// </summary>
    [NonSerialized] public static int WhatPoint;

    [NonSerialized] public static int Point1;

    [NonSerialized] public static int Point2;

    [NonSerialized] public static int Point3;

    [NonSerialized] public static int Point4;

    /// <summary>
    /// Body speed cached at the end of CheckGkazi. OnGUI, CheckTurn and the next CheckGkazi step
    /// read this value rather than the live velocity.
    /// </summary>
    [NonSerialized] public static float RigidbodyVelocityMagnitude;

    /// <summary>
    /// When this is 1, CheckGkazi cuts the throttle to a quarter while UP is held.
    /// </summary>
    [NonSerialized] public static int PataoXoma;

    /// <summary>
    /// Camera pull offset that OnGUI adds to CameraDistanceSave. It rises toward 0.4 while UP is
    /// held, falls toward -0.6 while DOWN is held, and drifts back to 0 on release, stepping by
    /// PosoEpitaxinsi.
    /// </summary>
    public float CameraApomakrinete;

    public float PosoEpitaxinsi;

    /// <summary>
    /// Mean absolute wheel rpm divided by 7.1, recomputed in CheckGkazi. It is compared with
    /// MaxSpeed for the drive branch and with 2 to detect a stopped car.
    /// </summary>
    [NonSerialized] public static float Speed = 0.5f;

    /// <summary>
    /// Countdown stage. 4 plays the first beep; 3, 2 and 1 each show a number image; 0 and -1 show
    /// the go image; -2 ends drawing. While the value is above 0, CheckGkazi holds every wheel with
    /// 2550 brake torque.
    /// </summary>
    [NonSerialized] public static int Go321Int = 4;

    /// <summary>
    /// Percent shown in the HUD and reset to 100 in Start. At 0 or below, OnGUI marks the race
    /// lost.
    /// </summary>
    [NonSerialized] public static float Power = 100F;

    public GameObject CarObject;

    public WheelHit hit;

    /// <summary>
    /// Ratios indexed by CurrentGear. CheckGkazi multiplies the mean wheel rpm by the current ratio
    /// to get EngineRPM and scales drive torque by it. ShiftGears searches this array for a new
    /// gear.
    /// </summary>
    public float[] GearRatio;

    public int CurrentGear;

    /// <summary>
    /// Ramp from 0 to 1 that scales suspension squat in CheckTurn. ShiftGears sets it to 0 whenever
    /// a gear search finds a match. After the countdown it climbs by 3 per second, reaching 1 in
    /// about a third of a second.
    /// </summary>
    public float AlagiTaxititas;

    /// <summary>
    /// Holds GKAZI/2 - 0.1 (absolute GKAZI) during the countdown, and a copy of EngineRPM
    /// afterwards.
    /// </summary>
    [NonSerialized] public static float strofometro;

    public float PosoRotateStrofometro;

    public float GkaziSound;

    public float CanMoveCarLeftRight;

    /// <summary>
    /// Whole-number HUD speed, computed as ceil(magnitude*1.8 - 1). A magnitude of 20 gives 35. At
    /// 100 or more, the HUD switches to the green "x 2" style.
    /// </summary>
    [NonSerialized] public static float CurrentSpeed;

    public GUIText SpeedText;

    /// <summary>
    /// Recomputed each physics step as 160 + PosoUpgradeEngine*0.2 + PosoUpgradeWheels*2.8 +
    /// NitroHP/80, then compared with Speed.
    /// </summary>
    public float MaxSpeed = 120;

    /// <summary>
    /// Copy of GKAZI taken after each change once the countdown is over. Its sign picks between the
    /// drive branch and the braking branch in CheckGkazi.
    /// </summary>
    public float GetGkazi = 0.5f;

    /// <summary>
    /// Start sets it to 300 plus 50 per engine level for cars 1 to 12. CheckGkazi rebuilds it every
    /// step from SaveEngineTorque, minus a gear penalty, plus NitroHP.
    /// </summary>
    public float EngineTorque = 600f;

    public float SaveEngineTorque;

    /// <summary>
    /// EngineTorque from the previous physics step. It is copied at the end of the torque block and
    /// read by the braking branch.
    /// </summary>
    public float Prosorina_EngineTorque;

    public float PosoUpgradeEngine;

    /// <summary>
    /// ShiftGears searches the gear list once EngineRPM reaches MaxEngineRPM or falls to
    /// MinEngineRPM. At or above MaxStrofes, CheckGkazi gives the wheels no motor torque.
    /// </summary>
    public float MaxEngineRPM = 3100f;

    public float MinEngineRPM = 1000f;

    public float MaxStrofes = 2800f;

    [NonSerialized] public static float EngineRPM;

    public float NaAfksaneteSound;

    public float ProsthetoSound;

    /// <summary>
    /// Motor torque given to each wheel in CheckGkazi. It is floored at -250 before being applied.
    /// </summary>
    public float throttle;

    public float GetPliktroGkazi;

    public float JxInput;

    public float JyInput;

    public float JxInputUP = 0.1f;

    public float JyInputUP = 0.1f;

    public float GetTouchGkazi;

    public float PosoGrigoraNaEpanerxete;

    public Vector3 PosoRotateZ;

    public float PosoRotate;

    public float FrontLeftWheelforwardFrictionstiffnessSAVE;

    public float FrontLeftWheelsidewaysFrictionstiffnessSAVE;

    public float FrontRightWheelforwardFrictionstiffnessSAVE;

    public float FrontRightWheelsidewaysFrictionstiffnessSAVE;

    public float RealLeftWheelforwardFrictionstiffnessSAVE;

    public float RealLeftWheelsidewaysFrictionstiffnessSAVE;

    public float RealRightWheelforwardFrictionstiffnessSAVE;

    public float RealRightWheelsidewaysFrictionstiffnessSAVE;

    /// <summary>
    /// Setting this to 1 loads all four wheel forces with 29000 on the next CheckGkazi step. The
    /// value is then parked at 888, so it fires once.
    /// </summary>
    [NonSerialized] public static int DestroyAllWhells;

    /// <summary>
    /// Ground contact force per wheel from CheckRodesGround, 0 when the wheel touches nothing.
    /// CheckGkazi feeds the largest one into the suspension gauge and breaks the suspension on
    /// large values.
    /// </summary>
    public float FLhit;

    public float FRhit;

    public float RLhit;

    public float RRhit;

    [NonSerialized] public static float TimoniStribi;

    public float DiaforaTurn;

    /// <summary>
    /// Steering value. CheckTurn moves it back toward 0 by 0.05 per physics step once its key is
    /// released. CheckGkazi rotates the car by TURN*2 degrees per second about the front axle, and
    /// TURN also lowers tire side grip.
    /// </summary>
    public float TURN;

    public float HowTurn;

    public float FastTurn;

    [NonSerialized] public static float LEFT;

    [NonSerialized] public static float RIGHT;

    public float GetTURN;

    public float PosoGlistraei;

    /// <summary>
    /// 1 while nitro is burning. It is set by the on-screen button or copied from
    /// ArrowNitro.PressNITRO.
    /// </summary>
    [NonSerialized] public static int NitroOn;

    public int NitroBottonGUI;

    /// <summary>
    /// Nitro duration counter. It starts at 2 and NitroCheck removes 1.4 per second, so a burn
    /// lasts about 1.43 seconds.
    /// </summary>
    public float NitroTime;

    [NonSerialized] public static int NitroPosaExo;

    public float NitroSound;

    /// <summary>
    /// Extra torque added to EngineTorque, and (divided by 80) to MaxSpeed. It is set once when the
    /// button is pressed, as 2200*deltaTime*80.4, so a 0.02 second frame gives 3537.6.
    /// </summary>
    public float NitroHP;

    /// <summary>
    /// Pedal value, kept between about -1 and 1 by the steps in CheckGkazi. UP and DOWN hold 1
    /// while their key or button is pressed, else 0.
    /// </summary>
    public float GKAZI;

    public float UP;

    public float DOWN;

    /// <summary>
    /// Friction curve shape for all tires. Start overwrites these serialized defaults with its own
    /// values.
    /// </summary>
    public float VextremumSlip = 1;

    public float VextremumValue = 50;

    public float VasymptoteSlip = 2;

    public float VasymptoteValue = 25;

    public float Vstiffness = 1;

    public float GlistreiMprosta;

    public float GlistreiPlai;

    public float Prosorina_GlistreiMprosta;

    public float Prosorina_GlistreiPlai;

    /// <summary>
    /// MaxHitRoda is the largest wheel force of this step, truncated to an integer and never below
    /// 0. HitYpolipo is how far it sits above the suspension limit.
    /// </summary>
    public float HitYpolipo;

    public int MaxHitRoda;

    public GUIText LapTimeText;

    public GUIText LapTimeTextShadow;

    /// <summary>
    /// Time.time when the countdown ends. LapTime is the seconds since then, updated until Point4
    /// is 1.
    /// </summary>
    [NonSerialized] public static float startTime;

    public float LapTime;

    public int iMinutes;

    public int iSeconds;

    public int iHundredths;

    /// <summary>
    /// 0 racing, 1 paused, 2 race over. Value 2 makes Update and FixedUpdate skip their work and
    /// OnGUI show the result screen.
    /// </summary>
    public int PauseMenu;

    public Texture icon;

    public Texture RestartTexture;

    public Texture LeaveTexture;

    public Texture NextTexture;

    public Texture PauseLabelTexture;

    public GUIText YouWinText;

    /// <summary>
    /// Divisor for the win or lose banner size. Start sets it to 10, and each result-screen GUI
    /// call lowers it by 0.15 until it is about 2.2, so the banner grows from a tenth to roughly
    /// half the screen width.
    /// </summary>
    public float YouWinLost = 18;

    public Texture YouWinTexture;

    public Texture YouLoseTexture;

    public Texture YouWin1osTexture;

    public Texture YouWin2osTexture;

    public Texture YouWin3osTexture;

    public Texture YouWin1stTexture;

    public Texture YouWin2ndTexture;

    public Texture YouWin3rdTexture;

    public Texture PauseTexture;

    public Texture PlayTexture;

    /// <summary>
    /// Suspension gauge values. SuspensionTisEkatoFloat is the largest wheel force as a percent of
    /// the limit, SuspensionTisEkatoFloatSave holds its peak, and SuspensionTisEkatoPrint chases
    /// that peak.
    /// </summary>
    public Texture SuspensionTisEkatoTexture;

    public float SuspensionTisEkatoPrint;

    public int SuspensionTisEkatoInt;

    public float SuspensionTisEkatoFloat;

    public float SuspensionTisEkatoFloatSave;

    /// <summary>
    /// CheckIfPoint sets this to 1 on a finish that was not lost. The result screen shows the
    /// reward line for 1 to 3 and "Try Again !!!" otherwise.
    /// </summary>
    [NonSerialized] public static int YouWinPosition;

    /// <summary>
    /// Set to 1 when a wheel force passes the suspension limit. It hides the debug buttons on track
    /// 0 and stops the gauge from falling. It is cleared while the pause menu is open.
    /// </summary>
    [NonSerialized] public static int SuspensionBreak;

    public float PosaLeftaExo;

    public float PosaLeftaWin;

    /// <summary>
    /// Coins gained in this run. They are shown in the HUD and added to FilesDataDim[1] at the
    /// finish.
    /// </summary>
    [NonSerialized] public static int PosaCoinsWin;

    public Texture PosaCoinsWinTexture;

    public float CameraDistanceSave;

    [NonSerialized] public static float VelocityCameras;

    public string time1 = string.Empty;

    public string time2 = string.Empty;

    public string time3 = string.Empty;

    public float time1Float;

    public float time2Float;

    public float time3Float;

    public Font myFont1;

    public Font myFontNormal;

    public Texture CameraTexture;

    public Texture Go3Texture;

    public Texture Go2Texture;

    public Texture Go1Texture;

    public Texture GoGoTexture;

    /// <summary>
    /// Divisor for the countdown image size. It falls from 5 to 2.2 at 1.4 per second of deltaTime,
    /// so the image widens from a fifth of the screen to under half.
    /// </summary>
    public float Go321Float = 5;

    [NonSerialized] public static float VelocityX;

    [NonSerialized] public static float VelocityZ;

    /// <summary>
    /// Extra hold for the go image at stage -1. It counts down from 5 to 2.2 at 1.3 per second
    /// before the countdown moves to stage -2.
    /// </summary>
    public float GoGoKathisterisi = 5;

    public float PosoUpgradeWheels;

    public float PosoUpgradeSuspension;

    public float PosoUpgradeBrake;

    [NonSerialized] public static float VelocityY;

    public Texture StrofometroDiktis;

    public Texture StrofometroKantran;

    [NonSerialized] public static float FlogaOn;

    public float updateInterval = 0.5F;

    private float accum;

    private int frames;

    private float timeleft;

    private float rotAngle;

    private Vector2 pivotPoint;

    /// <summary>
    /// Absolute x position of the car, rounded up to an integer each physics step. The result
    /// screen sets it to 0.
    /// </summary>
    [NonSerialized] public static float TransformPositionX;

    /// <summary>
    /// Number of objects tagged "XomaClone", refreshed on each OnGUI call. More than 3 lets the
    /// skid sound play.
    /// </summary>
    [NonSerialized] public static int PosaFindXomaClone;

    public GameObject[] FindXomaClone;

    /// <summary>
    /// Advances the start countdown and draws its image; it runs from OnGUI, so it steps once per
    /// GUI call. Each numbered stage lowers Go321Float by deltaTime*1.4 until it reaches 2.2, then
    /// moves down a stage and resets it to 5. At one call per 0.02 second frame that is
    /// (5-2.2)/0.028 = 100 calls, about 2 seconds. Leaving stage 1 starts the race: Point1 and
    /// WhatPoint become 1 and startTime is taken, so CheckIfPoint begins timing.
    /// </summary>
    public void Go321Function()
    {
        // Stage 4 only plays the first beep and falls straight into stage 3 in the same call.
        if (Go321Int == 4)
        {
            --Go321Int;
            Go321Audio.Play();
        }

        if (Go321Int == 3)
        {
            if (Go321Float > 2.2f) Go321Float -= Time.deltaTime * 1.4f;
            else
            {
                --Go321Int;
                Go321Float = 5;
                Go321Audio.Play();
            }

            // All stages share this rectangle. Dividing the screen size by the shrinking
            // Go321Float makes the image grow. The Go3Texture height sets the vertical offset for
            // every image.
            GUI.Label(new Rect(Screen.width / 2.9f, Screen.height / 100 - Go3Texture.height / 9, Screen.width / Go321Float,
                    Screen.height / Go321Float), new GUIContent(Go3Texture));
        }

        if (Go321Int == 2)
        {
            if (Go321Float > 2.2f) Go321Float -= Time.deltaTime * 1.4f;
            else
            {
                --Go321Int;
                Go321Float = 5;
                Go321Audio.Play();
            }

            GUI.Label(new Rect(Screen.width / 2.9f, Screen.height / 100 - Go3Texture.height / 9, Screen.width / Go321Float,
                    Screen.height / Go321Float), new GUIContent(Go2Texture));
        }

        if (Go321Int == 1)
        {
            if (Go321Float > 2.2f) Go321Float -= Time.deltaTime * 1.4f;
            else
            {
                --Go321Int;
                Go321Float = 5;
                GoGoAudio.Play();
                Point1 = 1;
                WhatPoint = 1;
                startTime = Time.time;
            }

            GUI.Label(new Rect(Screen.width / 2.9f, Screen.height / 100 - Go3Texture.height / 9, Screen.width / Go321Float,
                    Screen.height / Go321Float), new GUIContent(Go1Texture));
        }

        // Stage 0 drops to -1 without resetting Go321Float. Stage -1 therefore keeps drawing the
        // go image at its final size while GoGoKathisterisi runs out.
        if (Go321Int == 0)
        {
            if (Go321Float > 2.2f) Go321Float -= Time.deltaTime * 1.4f;
            else --Go321Int;
            GUI.Label(new Rect(Screen.width / 2.9f, Screen.height / 100 - Go3Texture.height / 9, Screen.width / Go321Float,
                    Screen.height / Go321Float), new GUIContent(GoGoTexture));
        }

        if (Go321Int == -1)
        {
            if (GoGoKathisterisi > 2.2f) GoGoKathisterisi -= Time.deltaTime * 1.3f;
            else
            {
                --Go321Int;
                GoGoKathisterisi = 5;
            }

            GUI.Label(new Rect(Screen.width / 2.9f, Screen.height / 100 - Go3Texture.height / 9, Screen.width / Go321Float,
                    Screen.height / Go321Float), new GUIContent(GoGoTexture));
        }
    }

    /// <summary>
    /// Draws the HUD on every GUI call and runs the pause and result screens. It also does
    /// per-frame work: counting XomaClone objects, advancing the countdown, turning zero Power into
    /// a loss, copying velocity into VelocityX/Y/Z and moving the camera distance. While PauseMenu
    /// is 2 it keeps the engine sound, EngineRPM and tire stiffness updated, because FixedUpdate no
    /// longer does. Labels are drawn twice, black and then colored, slightly offset, to make a
    /// shadow.
    /// </summary>
    public void OnGUI()
    {
        // The tag search runs on every GUI call, not once per frame.
        FindXomaClone = GameObject.FindGameObjectsWithTag("XomaClone");
        PosaFindXomaClone = FindXomaClone.Length;

        if (Screen.width < 500) GUI.skin = GuiSkin1;
        else if (Screen.width < 1200) GUI.skin = GuiSkin2;
        else GUI.skin = GuiSkin3;

        Go321Function();

        // A car with no Power left is marked lost. All four Point flags become 1, so CheckIfPoint
        // finishes the race. WhatPoint ends at 99, which skips the win sound and the "ok" mark and
        // shows the lose banner.
        if (Power <= 0)
        {
            WhatPoint = 4;
            Point1 = 1;
            Point2 = 1;
            Point3 = 1;
            Point4 = 1;
            WhatPoint = 99;
        }

        // && binds tighter than ||, so the button shows when AllLevelUnLockAndMoneyButton is 1, or
        // when the track is 0 and the suspension is not broken. Each click pushes the car with a
        // force of 5828 along its own up axis.
        if (JSelectMenu.AllLevelUnLockAndMoneyButton == 1 || JSelectMenu.PistaSelect == 0 && SuspensionBreak == 0)
            if (GUI.Button(
                    new Rect(Screen.width / 90, Screen.height / 2, Screen.width / 10, Screen.height / 20), "UP"))
                rigidbody.AddRelativeForce(Vector3.up * 5828);

        if (JSelectMenu.AllLevelUnLockAndMoneyButton == 1 || JSelectMenu.PistaSelect == 0 && SuspensionBreak == 0)
        {
            // Showing the debug buttons forces LiteOrFull to 0, which moves the HUD down by a
            // ninth of the screen height (hudOffset below).
            JSelectMenu.LiteOrFull = 0;
            // The click is passed to NitroCheck through NitroBottonGUI on the next Update, and
            // NitroPosaExo is counted down.
            if (GUI.Button(new Rect(Screen.width / 90, Screen.height / 3, Screen.width / 10, Screen.height / 20), "Nitro"))
            {
                NitroBottonGUI = 1;
                NitroPosaExo--;
            }
        }

        // Only 0 and 1 are handled. 0 gives an integer ninth of the height (120 on a 1080-pixel
        // screen), 1 gives 5, and any other value leaves the HUD at the top.
        int hudOffset = 0;
        if (JSelectMenu.LiteOrFull == 0) hudOffset = Screen.height / 9;

        if (JSelectMenu.LiteOrFull == 1) hudOffset = 5;

        GUI.color = Color.white;

        VelocityX = rigidbody.velocity.x;
        VelocityZ = rigidbody.velocity.z;
        VelocityY = rigidbody.velocity.y;

        // The step is refreshed only below 10 units per second, so at higher speed the last value
        // stays in use. At 9.8 it is 0.01.
        if (RigidbodyVelocityMagnitude < 10) PosoEpitaxinsi = RigidbodyVelocityMagnitude / 980;

        // With a step of 0.01, holding UP adds about 0.0028 per call up to 0.4, and releasing
        // takes 0.002 per call back to 0. DOWN mirrors this down to -0.6.
        if (UP == 1 && CameraApomakrinete < 0.4f) CameraApomakrinete += PosoEpitaxinsi / 3.6f;
        if (UP == 0 && CameraApomakrinete > 0) CameraApomakrinete -= PosoEpitaxinsi / 5;

        if (DOWN == 1 && CameraApomakrinete > -0.6f) CameraApomakrinete -= PosoEpitaxinsi / 5;
        if (DOWN == 0 && CameraApomakrinete < 0) CameraApomakrinete += PosoEpitaxinsi / 5;

        JSelectMenu.CameraDistance = CameraDistanceSave + CameraApomakrinete;

        // Both the speed and the power percent are rounded up, so 99.1 percent Power shows as
        // 100%.
        CurrentSpeed = Mathf.CeilToInt(RigidbodyVelocityMagnitude * 1.8f - 1);
        int powerPercent = Mathf.CeilToInt(Power);


        GUI.Label(new Rect(0, hudOffset, Screen.width / 2, Screen.height / 8), SuspensionTisEkatoTexture);
        GUI.color = Color.black;
        GUI.Label(new Rect(Screen.width / 9.92f, hudOffset + Screen.height / 42.4f, Screen.width / 2, Screen.height / 8), powerPercent + "%");

        // Power bands for the colored copy: up to 25 red, up to 40 orange, up to 60 yellow, up to
        // 80 yellow-green, and green above that.
        if (Power <= 25) GUI.color = Color.red;

        if (Power > 25 && Power <= 40) GUI.color = new Color(1, 0.5f, 0, 1);

        if (Power > 40 && Power <= 60) GUI.color = Color.yellow;

        if (Power > 60 && Power <= 80) GUI.color = new Color(0.5f, 1, 0, 1);

        if (Power > 80) GUI.color = Color.green;

        GUI.Label(new Rect(Screen.width / 10, hudOffset + Screen.height / 42, Screen.width / 2, Screen.height / 8),
            powerPercent + "%");

        GUI.color = Color.white;

        GUI.Label(new Rect(Screen.width / 90, hudOffset + Screen.height / 10, Screen.width / 14, Screen.height / 14), PosaCoinsWinTexture);

        // The coin line shows "x 1" in yellow below a HUD speed of 100 and "x 2" in green from 100
        // up, followed by PosaCoinsWin.
        if (CurrentSpeed < 100)
        {
            GUI.color = Color.black;
            GUI.Label(new Rect(Screen.width / 90, hudOffset + Screen.height / 10.05f, Screen.width / 3, Screen.height / 14),
                "       x 1    " + PosaCoinsWin + "%");
            GUI.color = Color.yellow;
            GUI.Label(new Rect(Screen.width / 94, hudOffset + Screen.height / 10, Screen.width / 3, Screen.height / 14),
                "       x 1    " + PosaCoinsWin + "%");
        }
        else
        {
            GUI.color = Color.black;
            GUI.Label(new Rect(Screen.width / 90, hudOffset + Screen.height / 10.05f, Screen.width / 3, Screen.height / 14),
                "       x 2    " + PosaCoinsWin + "%");
            GUI.color = Color.green;
            GUI.Label(new Rect(Screen.width / 94, hudOffset + Screen.height / 10, Screen.width / 3, Screen.height / 14),
                "       x 2    " + PosaCoinsWin + "%");
        }

        if (CurrentSpeed < 100)
        {
            GUI.color = Color.black;
            GUI.Label(new Rect(Screen.width / 90, hudOffset + Screen.height / 5.5f, Screen.width / 3, Screen.height / 14),
                "SPEED " + CurrentSpeed);
            GUI.color = Color.yellow;
            GUI.Label(new Rect(Screen.width / 94, hudOffset + Screen.height / 5.5f, Screen.width / 3, Screen.height / 14),
                "SPEED " + CurrentSpeed);
            GUI.color = Color.white;
        }
        else
        {
            GUI.color = Color.black;
            GUI.Label(new Rect(Screen.width / 90, hudOffset + Screen.height / 5.5f, Screen.width / 3, Screen.height / 14),
                "SPEED " + CurrentSpeed);
            GUI.color = Color.green;
            GUI.Label(new Rect(Screen.width / 94, hudOffset + Screen.height / 5.5f, Screen.width / 3, Screen.height / 14),
                "SPEED " + CurrentSpeed);
            GUI.color = Color.white;
        }

        // The pause button shares its rectangle with the pause screen's Play button, so the same
        // spot toggles. Pausing stops the engine, skid and Skasimata sounds.
        if (PauseMenu == 0)
        {
            GUI.skin.font = myFontNormal;
            if (GUI.Button(new Rect(Screen.width / 1.09f, hudOffset, Screen.width / 11, Screen.height / 11), PauseTexture))
            {
                PauseMenu = 1;
                CarAudio.Stop();
                SkidAudio.Stop();
                SkasimataAudio.Stop();
                GenikoAudio.PlayOneShot(CarHitSound, 0);
            }
        }

        GUI.skin.font = myFont1;

        GUI.skin.font = myFontNormal;
        if (PauseMenu == 1)
        {
            // timeScale is set to 0 on every GUI call while paused, and SuspensionBreak is cleared
            // here.
            Time.timeScale = 0;
            SuspensionBreak = 0;
            GUI.Box(new Rect(Screen.width / 99, Screen.height / 3.4f, Screen.width / 1.02f, Screen.height / 1.9f), "  \n  \n ");
            GUI.color = Color.white;
            GUI.Label(new Rect(Screen.width / 2.9f, Screen.height / 3.3f, Screen.width / 3, Screen.height / 7), PauseLabelTexture);
            GUI.skin.font = myFontNormal;
            // Resume sets timeScale back to 1 and restarts only the engine loop.
            if (GUI.Button(new Rect(Screen.width / 1.09f, hudOffset, Screen.width / 11, Screen.height / 11), PlayTexture))
            {
                PauseMenu = 0;
                Time.timeScale = 1;
                CarAudio.Play();
            }

            GUI.skin.font = myFont1;
            // Restart and leave set timeScale to 1 before loading scene 1 or scene 0, because
            // Time.timeScale keeps its value across scene loads.
            if (GUI.Button(new Rect(Screen.width / 92, Screen.height / 1.5f, Screen.width / 3, Screen.height / 7), RestartTexture))
            {
                PauseMenu = 0;
                Time.timeScale = 1;
                Application.LoadLevel(1);
            }

            GUI.skin.font = myFont1;
            if (GUI.Button(new Rect(Screen.width / 1.52f, Screen.height / 1.5f, Screen.width / 3, Screen.height / 7), LeaveTexture))
            {
                PauseMenu = 0;
                Time.timeScale = 1;
                Application.LoadLevel(0);
            }
        }

        // Race-over screen. Update and FixedUpdate skip their work now, so this block drives the
        // car. It sets timeScale to 0.9 and presses the car down with 220 per 20 units per second
        // of speed (110 at 10). Time freezes once Speed is 2 or less and the body moves slower
        // than 1.
        if (PauseMenu == 2)
        {
            Time.timeScale = 0.9f;
            rigidbody.AddForce(Vector3.up * -(220 * (rigidbody.velocity.magnitude / 20)));

            if (Speed <= 2)
                if (rigidbody.velocity.magnitude < 1)
                    Time.timeScale = 0;

            // Each tire's forward and sideways stiffness goes to 42000 on this screen, against the
            // 12600 and 10800 set in Start. WheelFrictionCurve is a struct, so it is copied,
            // changed and assigned back.
            if (FrontLeftWheel != null)
            {
                WheelFrictionCurve forwardFriction = FrontLeftWheel.forwardFriction;
                forwardFriction.stiffness = 42000;
                FrontLeftWheel.forwardFriction = forwardFriction;

                WheelFrictionCurve sidewaysFriction = FrontLeftWheel.sidewaysFriction;
                sidewaysFriction.stiffness = 42000;
                FrontLeftWheel.sidewaysFriction = sidewaysFriction;
            }

            if (FrontRightWheel != null)
            {
                WheelFrictionCurve forwardFriction = FrontRightWheel.forwardFriction;
                forwardFriction.stiffness = 42000;
                FrontRightWheel.forwardFriction = forwardFriction;

                WheelFrictionCurve sidewaysFriction = FrontRightWheel.sidewaysFriction;
                sidewaysFriction.stiffness = 42000;
                FrontRightWheel.sidewaysFriction = sidewaysFriction;
            }

            if (RealLeftWheel != null)
            {
                WheelFrictionCurve forwardFriction = RealLeftWheel.forwardFriction;
                forwardFriction.stiffness = 42000;
                RealLeftWheel.forwardFriction = forwardFriction;

                WheelFrictionCurve sidewaysFriction = RealLeftWheel.sidewaysFriction;
                sidewaysFriction.stiffness = 42000;
                RealLeftWheel.sidewaysFriction = sidewaysFriction;
            }

            if (RealRightWheel != null)
            {
                WheelFrictionCurve forwardFriction = RealRightWheel.forwardFriction;
                forwardFriction.stiffness = 42000;
                RealRightWheel.forwardFriction = forwardFriction;

                WheelFrictionCurve sidewaysFriction = RealRightWheel.sidewaysFriction;
                sidewaysFriction.stiffness = 42000;
                RealRightWheel.sidewaysFriction = sidewaysFriction;
            }

            if (FrontLeftWheel != null) FrontLeftWheelrpm = FrontLeftWheel.rpm;
            else FrontLeftWheelrpm = 0;

            if (FrontRightWheel != null) FrontRightWheelrpm = FrontRightWheel.rpm;
            else FrontRightWheelrpm = 0;

            if (RealLeftWheel != null) RealLeftWheelrpm = RealLeftWheel.rpm;
            else RealLeftWheelrpm = 0;

            if (RealRightWheel != null) RealRightWheelrpm = RealRightWheel.rpm;
            else RealRightWheelrpm = 0;

            // EngineRPM is rebuilt here from the four wheels because CheckGkazi no longer runs. A
            // null wheel counts as 0 rpm.
            EngineRPM = (FrontLeftWheelrpm + FrontRightWheelrpm + RealLeftWheelrpm + RealRightWheelrpm) / 4 *
                        GearRatio[CurrentGear];

            // Engine volume drops by 0.005 per GUI call until it reaches 0.1. Pitch follows
            // EngineRPM as a fraction of MaxEngineRPM.
            float volume = CarAudio.volume;
            if (volume > 0.1F) CarAudio.volume = volume - 0.005F;

            CarAudio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) * 0.5f + 0.4f;
            RigidbodyVelocityMagnitude = rigidbody.velocity.magnitude;

            GUI.Box(new Rect(Screen.width / 99, Screen.height / 3.4f, Screen.width / 1.02f, Screen.height / 1.9f), "  \n  \n ");

            // The Point flags are held at 9999 while this screen shows. Every button below sets
            // them back to 0 and releases the brakes applied at the finish.
            TransformPositionX = 0;
            Point1 = 9999;
            Point2 = 9999;
            Point3 = 9999;
            Point4 = 9999;

            GUI.skin.font = myFont1;
            if (GUI.Button(new Rect(Screen.width / 92, Screen.height / 1.5f, Screen.width / 3, Screen.height / 7), RestartTexture))
            {
                Point1 = 0;
                Point2 = 0;
                Point3 = 0;
                Point4 = 0;
                if (FrontLeftWheel != null) FrontLeftWheel.brakeTorque = 0;

                if (FrontRightWheel != null) FrontRightWheel.brakeTorque = 0;

                if (RealLeftWheel != null) RealLeftWheel.brakeTorque = 0;

                if (RealRightWheel != null) RealRightWheel.brakeTorque = 0;

                PauseMenu = 0;
                Time.timeScale = 1;
                Application.LoadLevel(1);
            }

            GUI.skin.font = myFont1;
            if (GUI.Button(new Rect(Screen.width / 1.52f, Screen.height / 1.5f, Screen.width / 3, Screen.height / 7), LeaveTexture))
            {
                Point1 = 0;
                Point2 = 0;
                Point3 = 0;
                Point4 = 0;
                if (FrontLeftWheel != null) FrontLeftWheel.brakeTorque = 0;

                if (FrontRightWheel != null) FrontRightWheel.brakeTorque = 0;

                if (RealLeftWheel != null) RealLeftWheel.brakeTorque = 0;

                if (RealRightWheel != null) RealRightWheel.brakeTorque = 0;

                PauseMenu = 0;
                Time.timeScale = 1;
                Application.LoadLevel(0);
            }

            // GuiSkin3 is used for the reward line only. The skin then falls back to GuiSkin1
            // below 500 pixels width, or GuiSkin2 otherwise.
            GUI.skin = GuiSkin3;

            GUI.color = Color.green;

            if (YouWinPosition == 1 || YouWinPosition == 2 || YouWinPosition == 3)
            {
                GUI.color = Color.black;
                // PosaLeftaWin is this run's coin count, copied in CheckIfPoint.
                GUI.Label(new Rect(Screen.width / 1.598f, Screen.height / 2.398f, Screen.width / 3.5f, Screen.height / 1.2f),
                    " ** " + PosaLeftaWin);
                GUI.color = Color.yellow;
                GUI.Label(new Rect(Screen.width / 1.6f, Screen.height / 2.4F, Screen.width / 3.5f, Screen.height / 1.2f),
                    " ** " + PosaLeftaWin);
            }
            else GUI.Label(new Rect(Screen.width / 2.8f, Screen.height / 3f, Screen.width / 2.5f, Screen.height / 1.2f), "Try Again !!!");

            GUI.color = Color.white;

            if (Screen.width < 500) GUI.skin = GuiSkin1;
            else GUI.skin = GuiSkin2;

            if (YouWinPosition == 1)
            {
                GUI.Label(new Rect(Screen.width / 8.9f, Screen.height / 2.7f, Screen.width / 4f, Screen.height / 4f), YouWin1osTexture);

                GUI.Label(new Rect(Screen.width / 2.4f, Screen.height / 2.9f, Screen.width / 4, Screen.height / 4), PosaCoinsWinTexture);
            }

            // WhatPoint 99 means the race was lost. Otherwise the win banner grows, and the Next
            // button moves to the next track number and reloads scene 1.
            if (WhatPoint != 99)
            {
                // The banner divisor falls by 0.15 per GUI call, not per second, so the growth
                // speed follows the GUI call rate.
                if (YouWinLost > 2.2f) YouWinLost -= 0.15f;
                GUI.Label(new Rect(Screen.width / 2.9f, Screen.height / 100 - YouWinTexture.height / 9, Screen.width / YouWinLost,
                        Screen.height / YouWinLost), new GUIContent(YouWinTexture));

                GUI.skin.font = myFont1;

                if (GUI.Button(new Rect(Screen.width / 3f, Screen.height / 1.5f, Screen.width / 3, Screen.height / 7), NextTexture))
                {
                    Point1 = 0;
                    Point2 = 0;
                    Point3 = 0;
                    Point4 = 0;

                    if (FrontLeftWheel != null) FrontLeftWheel.brakeTorque = 0;

                    if (FrontRightWheel != null) FrontRightWheel.brakeTorque = 0;

                    if (RealLeftWheel != null) RealLeftWheel.brakeTorque = 0;

                    if (RealRightWheel != null) RealRightWheel.brakeTorque = 0;

                    PauseMenu = 0;
                    Time.timeScale = 1;
                    JSelectMenu.PistaSelect += 1;
                    Application.LoadLevel(1);
                }
            }

            else
            {
                if (YouWinLost > 2.2f) YouWinLost -= 0.15f;
                GUI.Label(new Rect(Screen.width / 2.9f, Screen.height / 100 - YouWinTexture.height / 9, Screen.width / YouWinLost,
                        Screen.height / YouWinLost), new GUIContent(YouLoseTexture));
            }
        }
    }

    /// <summary>
    /// Creates ten AudioSource components on the car, one per role, and sets loop, clip and volume
    /// on each. Awake runs before Start and before any OnGUI call, so every source used later
    /// exists by then.
    /// </summary>
    public void Awake()
    {
        car = transform.GetComponent<PlayerCar_SUBARU>();

        // The serialized volume is scaled once per Awake. With the default of 1 it becomes 0.4,
        // giving the win sound 0.8, the countdown beep and skid 0.32, and the Skasimata sound
        // 0.36.
        CarVolume *= 0.4f;

        CarAudio = gameObject.AddComponent<AudioSource>();
        CarAudio.loop = true;
        CarAudio.playOnAwake = true;
        CarAudio.clip = DCar;
        CarAudio.volume = CarVolume;

        CarHitAudio = gameObject.AddComponent<AudioSource>();
        CarHitAudio.loop = false;
        CarHitAudio.playOnAwake = true;
        CarHitAudio.clip = CarHitSound;
        CarHitAudio.volume = CarVolume;

        CoinGetAudio = gameObject.AddComponent<AudioSource>();
        CoinGetAudio.loop = false;
        CoinGetAudio.playOnAwake = true;
        CoinGetAudio.clip = CoinGetSound;
        CoinGetAudio.volume = CarVolume;

        XomaAudio = gameObject.AddComponent<AudioSource>();
        XomaAudio.loop = false;
        XomaAudio.playOnAwake = true;
        XomaAudio.clip = XomaSound;
        XomaAudio.volume = CarVolume;

        // This source gets no clip. It is used only for PlayOneShot calls and to hold the impact
        // volume.
        GenikoAudio = gameObject.AddComponent<AudioSource>();
        GenikoAudio.loop = false;
        GenikoAudio.playOnAwake = false;
        GenikoAudio.volume = CarVolume * 80;
        GenikoAudio.Play();

        WinAudio = gameObject.AddComponent<AudioSource>();
        WinAudio.loop = false;
        WinAudio.playOnAwake = true;
        WinAudio.clip = DWinSound;
        WinAudio.volume = CarVolume * 2;

        Go321Audio = gameObject.AddComponent<AudioSource>();
        Go321Audio.loop = false;
        Go321Audio.playOnAwake = true;
        Go321Audio.clip = DGo321Sound;
        Go321Audio.volume = CarVolume * 0.8F;
        Go321Audio.pitch = 1;

        GoGoAudio = gameObject.AddComponent<AudioSource>();
        GoGoAudio.loop = false;
        GoGoAudio.playOnAwake = true;
        GoGoAudio.clip = DGoGoSound;
        GoGoAudio.volume = CarVolume * 1;
        GoGoAudio.pitch = 1;

        SkasimataAudio = gameObject.AddComponent<AudioSource>();
        SkasimataAudio.loop = false;
        SkasimataAudio.playOnAwake = true;
        SkasimataAudio.clip = DSkasimataSound;
        SkasimataAudio.volume = CarVolume * 0.9F;

        SkidAudio = gameObject.AddComponent<AudioSource>();
        SkidAudio.loop = true;
        SkidAudio.playOnAwake = true;
        SkidAudio.clip = DSkidSound;
        SkidAudio.volume = CarVolume * 0.8F;
    }

    /// <summary>
    /// Resets the race state kept in static fields, since statics keep their values across scene
    /// loads. It reads the chosen car's upgrade levels from FilesDataDim, picks a camera, and sets
    /// suspension, mass and tire friction on the four wheels. All four WheelColliders and all five
    /// camera objects must be assigned, because they are used here without null checks.
    /// </summary>
    public void Start()
    {
        timeleft = updateInterval;

        Camera1.gameObject.SetActive(false);
        Camera2.gameObject.SetActive(true);
        Camera3.gameObject.SetActive(false);
        Camera4.gameObject.SetActive(false);
        Camera5.gameObject.SetActive(false);

        Power = 100;

        CarHit = 0;
        CoinGet = 0;

        // A track number of 0 or below is replaced by track 2, and AllLevelUnLockAndMoneyButton is
        // set to 1, which also shows OnGUI's UP and Nitro buttons. The save data is then created,
        // read and saved, in that order.
        if (JSelectMenu.PistaSelect <= 0)
        {
            JSelectMenu.PistaSelect = 2;
            JSelectMenu.AllLevelUnLockAndMoneyButton = 1;

            FILES_DATA.CreateFile();
            FILES_DATA.ReadFile();
            FILES_DATA.SaveFile();
        }

        // Car number 0 becomes 1, so the upgrade indices below start at 18.
        if (JSelectMenu.PioJeepExo == 0) JSelectMenu.PioJeepExo = 1;

        if (PosoUpgradeEngine == 0) PosoUpgradeEngine = 1;
        // The engine level comes from slot PioJeepExo*4+14; car 3 reads index 26.
        PosoUpgradeEngine = FilesDataDim[JSelectMenu.PioJeepExo * 4 + 14];

        // Cars 1 to 12 all get 300 plus 50 per engine level, so level 3 gives 450. Any other car
        // number keeps the serialized EngineTorque.
        int baseTorque = 300;
        if (JSelectMenu.PioJeepExo == 1) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        if (JSelectMenu.PioJeepExo == 2) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        if (JSelectMenu.PioJeepExo == 3) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        if (JSelectMenu.PioJeepExo == 4) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        if (JSelectMenu.PioJeepExo == 5) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        if (JSelectMenu.PioJeepExo == 6) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        if (JSelectMenu.PioJeepExo == 7) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        if (JSelectMenu.PioJeepExo == 8) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        if (JSelectMenu.PioJeepExo == 9) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        if (JSelectMenu.PioJeepExo == 10) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        if (JSelectMenu.PioJeepExo == 11) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        if (JSelectMenu.PioJeepExo == 12) EngineTorque = baseTorque + PosoUpgradeEngine * 50;

        // Brake level from slot PioJeepExo*4+17. CheckGkazi turns each level into 50 extra brake
        // torque.
        PosoUpgradeBrake = FilesDataDim[JSelectMenu.PioJeepExo * 4 + 17];

        // SaveEngineTorque is the base that CheckGkazi rebuilds EngineTorque from on every step.
        // Prosorina_EngineTorque seeds the braking throttle before the first step.
        Prosorina_EngineTorque = EngineTorque;
        SaveEngineTorque = EngineTorque;

        VelocityX = 0;
        VelocityZ = 0;

        FlogaOn = 0;

        PataoXoma = 0;

        // Nitro starts idle, with a full duration counter of 2.
        NitroBottonGUI = 0;
        NitroOn = 0;
        NitroTime = 2;
        NitroPosaExo = 0;

        SuspensionTisEkatoPrint = 0;

        SuspensionBreak = 0;

        YouWinPosition = 0;

        NaAfksaneteSound = 0;

        ProsthetoSound = 0;

        GkaziSound = 0;

        // The countdown goes back to stage 4 with a full image divisor, and the banner divisor
        // starts at 10.
        Go321Int = 4;
        Go321Float = 5;
        YouWinLost = 10;

        PosaCoinsWin = 0;

        PauseMenu = 0;

        FILES.ReadFile();

        // Default camera distance 43 and height 50, replaced below for every camera choice from 2
        // to 8.
        CameraDistanceSave = 43f;
        JSelectMenu.CameraHeight = 50;

        // The selection is folded into 2 to 8: values of 0 or below and above 8 become 1, and 1
        // becomes 2. Choices 2, 3 and 4 use Camera1 at distances 18, 8 and 6.75. Choices 5 to 8
        // use Camera2 to Camera5 at distance 2 and height 1.2.
        if (JSelectMenu.WhatCameraSelect <= 0) JSelectMenu.WhatCameraSelect = 1;

        VelocityCameras = 0;

        if (JSelectMenu.WhatCameraSelect > 8) JSelectMenu.WhatCameraSelect = 1;

        if (JSelectMenu.WhatCameraSelect == 1) JSelectMenu.WhatCameraSelect++;

        if (JSelectMenu.WhatCameraSelect == 2)
        {
            CameraDistanceSave = 18f;
            JSelectMenu.CameraHeight = 9f;
            Camera1.gameObject.SetActive(true);
            Camera2.gameObject.SetActive(false);
            Camera3.gameObject.SetActive(false);
            Camera4.gameObject.SetActive(false);
            Camera5.gameObject.SetActive(false);
        }

        if (JSelectMenu.WhatCameraSelect == 3)
        {
            CameraDistanceSave = 8f;
            JSelectMenu.CameraHeight = 2;
            Camera1.gameObject.SetActive(true);
            Camera2.gameObject.SetActive(false);
            Camera3.gameObject.SetActive(false);
            Camera4.gameObject.SetActive(false);
            Camera5.gameObject.SetActive(false);
        }

        if (JSelectMenu.WhatCameraSelect == 4)
        {
            CameraDistanceSave = 6.75f;
            JSelectMenu.CameraHeight = 1.8f;
            Camera1.gameObject.SetActive(true);
            Camera2.gameObject.SetActive(false);
            Camera3.gameObject.SetActive(false);
            Camera4.gameObject.SetActive(false);
            Camera5.gameObject.SetActive(false);
        }

        if (JSelectMenu.WhatCameraSelect == 5)
        {
            CameraDistanceSave = 2f;
            JSelectMenu.CameraHeight = 1.2f;
            Camera1.gameObject.SetActive(false);
            Camera2.gameObject.SetActive(true);
            Camera3.gameObject.SetActive(false);
            Camera4.gameObject.SetActive(false);
            Camera5.gameObject.SetActive(false);
        }

        if (JSelectMenu.WhatCameraSelect == 6)
        {
            CameraDistanceSave = 2f;
            JSelectMenu.CameraHeight = 1.2f;
            Camera1.gameObject.SetActive(false);
            Camera2.gameObject.SetActive(false);
            Camera3.gameObject.SetActive(true);
            Camera4.gameObject.SetActive(false);
            Camera5.gameObject.SetActive(false);
        }

        if (JSelectMenu.WhatCameraSelect == 7)
        {
            CameraDistanceSave = 2f;
            JSelectMenu.CameraHeight = 1.2f;
            Camera1.gameObject.SetActive(false);
            Camera2.gameObject.SetActive(false);
            Camera3.gameObject.SetActive(false);
            Camera4.gameObject.SetActive(true);
            Camera5.gameObject.SetActive(false);
        }

        if (JSelectMenu.WhatCameraSelect == 8)
        {
            CameraDistanceSave = 2f;
            JSelectMenu.CameraHeight = 1.2f;
            Camera1.gameObject.SetActive(false);
            Camera2.gameObject.SetActive(false);
            Camera3.gameObject.SetActive(false);
            Camera4.gameObject.SetActive(false);
            Camera5.gameObject.SetActive(true);
        }

        // Wheel-force and destruction state are cleared, so the suspension gauge starts from 0.
        DestroyAllWhells = 0;

        FLhit = 0;
        FRhit = 0;
        RLhit = 0;
        RRhit = 0;

        WhatPoint = 0;

        Point1 = 0;
        Point2 = 0;
        Point3 = 0;
        Point4 = 0;

        // Suspension level from slot PioJeepExo*4+15, which sets the break limit in CheckGkazi.
        // The 0.25 travel set next is replaced by CheckTurn whenever it writes squat values.
        PosoUpgradeSuspension = FilesDataDim[JSelectMenu.PioJeepExo * 4 + 15];
        FrontLeftWheel.suspensionDistance = 0.25f;
        FrontRightWheel.suspensionDistance = 0.25f;
        RealLeftWheel.suspensionDistance = 0.25f;
        RealRightWheel.suspensionDistance = 0.25f;

        // JointSpring is a struct, so each wheel's spring is copied, changed and assigned back.
        // Spring 160, damper 8 and target position 0 are written in three separate passes.
        JointSpring suspensionSpring = FrontLeftWheel.suspensionSpring;
        suspensionSpring.spring = 160;
        FrontLeftWheel.suspensionSpring = suspensionSpring;

        suspensionSpring = FrontRightWheel.suspensionSpring;
        suspensionSpring.spring = 160;
        FrontRightWheel.suspensionSpring = suspensionSpring;

        suspensionSpring = RealLeftWheel.suspensionSpring;
        suspensionSpring.spring = 160;
        RealLeftWheel.suspensionSpring = suspensionSpring;

        suspensionSpring = RealRightWheel.suspensionSpring;
        suspensionSpring.spring = 160;
        RealRightWheel.suspensionSpring = suspensionSpring;

        suspensionSpring = FrontLeftWheel.suspensionSpring;
        suspensionSpring.damper = 8f;
        FrontLeftWheel.suspensionSpring = suspensionSpring;

        suspensionSpring = FrontRightWheel.suspensionSpring;
        suspensionSpring.damper = 8f;
        FrontRightWheel.suspensionSpring = suspensionSpring;

        suspensionSpring = RealLeftWheel.suspensionSpring;
        suspensionSpring.damper = 8f;
        RealLeftWheel.suspensionSpring = suspensionSpring;

        suspensionSpring = RealRightWheel.suspensionSpring;
        suspensionSpring.damper = 8f;
        RealRightWheel.suspensionSpring = suspensionSpring;

        suspensionSpring = FrontLeftWheel.suspensionSpring;
        suspensionSpring.targetPosition = 0;
        FrontLeftWheel.suspensionSpring = suspensionSpring;

        suspensionSpring = FrontRightWheel.suspensionSpring;
        suspensionSpring.targetPosition = 0;
        FrontRightWheel.suspensionSpring = suspensionSpring;

        suspensionSpring = RealLeftWheel.suspensionSpring;
        suspensionSpring.targetPosition = 0;
        RealLeftWheel.suspensionSpring = suspensionSpring;

        suspensionSpring = RealRightWheel.suspensionSpring;
        suspensionSpring.targetPosition = 0;
        RealRightWheel.suspensionSpring = suspensionSpring;

        // Body mass 23 and 1 per wheel. Interpolation smooths the drawn position between physics
        // steps.
        rigidbody.mass = 23;
        rigidbody.interpolation = RigidbodyInterpolation.Interpolate;

        FrontLeftWheel.mass = 1f;
        FrontRightWheel.mass = 1f;
        RealLeftWheel.mass = 1f;
        RealRightWheel.mass = 1f;

        // Curve shape shared by all tires. Stiffness is 9000 times 1.4 forward (12600) and times
        // 1.2 sideways (10800), and each result is stored in the matching SAVE field.
        VextremumSlip = 1f;
        VextremumValue = 0.01f;
        VasymptoteSlip = 0.9f;
        VasymptoteValue = 0.04f;
        Vstiffness = 9000f;
        // Wheel level from slot PioJeepExo*4+16. It raises tire stiffness and MaxSpeed in
        // CheckGkazi.
        PosoUpgradeWheels = FilesDataDim[JSelectMenu.PioJeepExo * 4 + 16];

        GlistreiMprosta = 1.4f;
        GlistreiPlai = 1.2f;

        WheelFrictionCurve frictionCurve = FrontLeftWheel.forwardFriction;
        frictionCurve.extremumSlip = VextremumSlip;
        frictionCurve.extremumValue = VextremumValue;
        frictionCurve.asymptoteSlip = VasymptoteSlip;
        frictionCurve.asymptoteValue = VasymptoteValue;
        frictionCurve.stiffness = Vstiffness * GlistreiMprosta;
        FrontLeftWheel.forwardFriction = frictionCurve;

        FrontLeftWheelforwardFrictionstiffnessSAVE = FrontLeftWheel.forwardFriction.stiffness;

        frictionCurve = FrontLeftWheel.sidewaysFriction;
        frictionCurve.extremumSlip = VextremumSlip;
        frictionCurve.extremumValue = VextremumValue;
        frictionCurve.asymptoteSlip = VasymptoteSlip;
        frictionCurve.asymptoteValue = VasymptoteValue;
        frictionCurve.stiffness = Vstiffness * GlistreiPlai;
        FrontLeftWheel.sidewaysFriction = frictionCurve;

        FrontLeftWheelsidewaysFrictionstiffnessSAVE = FrontLeftWheel.sidewaysFriction.stiffness;

        frictionCurve = FrontRightWheel.forwardFriction;
        frictionCurve.extremumSlip = VextremumSlip;
        frictionCurve.extremumValue = VextremumValue;
        frictionCurve.asymptoteSlip = VasymptoteSlip;
        frictionCurve.asymptoteValue = VasymptoteValue;
        frictionCurve.stiffness = Vstiffness * GlistreiMprosta;
        FrontRightWheel.forwardFriction = frictionCurve;

        FrontRightWheelforwardFrictionstiffnessSAVE = FrontRightWheel.forwardFriction.stiffness;

        frictionCurve = FrontRightWheel.sidewaysFriction;
        frictionCurve.extremumSlip = VextremumSlip;
        frictionCurve.extremumValue = VextremumValue;
        frictionCurve.asymptoteSlip = VasymptoteSlip;
        frictionCurve.asymptoteValue = VasymptoteValue;
        frictionCurve.stiffness = Vstiffness * GlistreiPlai;
        FrontRightWheel.sidewaysFriction = frictionCurve;

        FrontRightWheelsidewaysFrictionstiffnessSAVE = FrontRightWheel.sidewaysFriction.stiffness;

        frictionCurve = RealLeftWheel.forwardFriction;
        frictionCurve.extremumSlip = VextremumSlip;
        frictionCurve.extremumValue = VextremumValue;
        frictionCurve.asymptoteSlip = VasymptoteSlip;
        frictionCurve.asymptoteValue = VasymptoteValue;
        frictionCurve.stiffness = Vstiffness * GlistreiMprosta;
        RealLeftWheel.forwardFriction = frictionCurve;

        RealLeftWheelforwardFrictionstiffnessSAVE = RealLeftWheel.forwardFriction.stiffness;

        frictionCurve = RealLeftWheel.sidewaysFriction;
        frictionCurve.extremumSlip = VextremumSlip;
        frictionCurve.extremumValue = VextremumValue;
        frictionCurve.asymptoteSlip = VasymptoteSlip;
        frictionCurve.asymptoteValue = VasymptoteValue;
        frictionCurve.stiffness = Vstiffness * GlistreiPlai;
        RealLeftWheel.sidewaysFriction = frictionCurve;

        RealLeftWheelsidewaysFrictionstiffnessSAVE = RealLeftWheel.sidewaysFriction.stiffness;

        frictionCurve = RealRightWheel.forwardFriction;
        frictionCurve.extremumSlip = VextremumSlip;
        frictionCurve.extremumValue = VextremumValue;
        frictionCurve.asymptoteSlip = VasymptoteSlip;
        frictionCurve.asymptoteValue = VasymptoteValue;
        frictionCurve.stiffness = Vstiffness * GlistreiMprosta;
        RealRightWheel.forwardFriction = frictionCurve;

        RealRightWheelforwardFrictionstiffnessSAVE = RealRightWheel.forwardFriction.stiffness;

        frictionCurve = RealRightWheel.sidewaysFriction;
        frictionCurve.extremumSlip = VextremumSlip;
        frictionCurve.extremumValue = VextremumValue;
        frictionCurve.asymptoteSlip = VasymptoteSlip;
        frictionCurve.asymptoteValue = VasymptoteValue;
        frictionCurve.stiffness = Vstiffness * GlistreiPlai;
        RealRightWheel.sidewaysFriction = frictionCurve;

        RealRightWheelsidewaysFrictionstiffnessSAVE = RealRightWheel.sidewaysFriction.stiffness;
    }

    public void SetupCenterOfMass()
    {
    }

    /// <summary>
    /// Splits LapTime into whole minutes, seconds and hundredths and writes them as "MM:SS.hh". For
    /// example, 83.456 seconds gives 1, 23 and 45, shown as "01:23.45". CheckIfPoint reads these
    /// fields and this text.
    /// </summary>
    public void DisplayTime()
    {
        iMinutes = (int)(LapTime / 60);
        iSeconds = (int)(LapTime % 60);
        iHundredths = (int)(LapTime * 100 % 100);
        LapTimeText.text = string.Format("{0:00}:{1:00}.{2:00}", iMinutes, iSeconds, iHundredths);
        SpeedText.text = " ";
    }

    /// <summary>
    /// Updates LapTime while the lap runs and ends the race once all four Point flags are 1. Lap
    /// time and records are turned into plain integers of minutes, seconds and hundredths, so
    /// 1:23.45 becomes 12345 both from "1"+"23"+"45" and from "01:23.45", and the integers compare
    /// in time order. It then stores the run's coins, may write a new record, brakes the car, and
    /// sets PauseMenu to 2.
    /// </summary>
    public void CheckIfPoint()
    {
        if (Point1 == 1)
        {
            // Once Point4 is 1, LapTime stops updating, which freezes the clock for the record
            // check below.
            if (Point4 != 1)
                LapTime = Time.time - startTime;

            if (Point2 == 1 && Point3 == 1 && Point4 == 1)
            {
                // The records file is read before comparing and saved again after Recors2 may have
                // changed.
                FILES.ReadFile();

                // The skid, Skasimata, impact and coin sounds stop here. The engine loop keeps
                // playing and the result screen fades it.
                SkidAudio.Stop();
                SkasimataAudio.Stop();
                GenikoAudio.PlayOneShot(CarHitSound, 0);
                GenikoAudio.Stop();
                CarHitAudio.Stop();
                CoinGetAudio.Stop();
                CarVolume = 0;

                string record = string.Empty;
                string minutesPart = string.Empty;
                string secondsPart = string.Empty;
                string hundredthsPart = string.Empty;

                int record1Value = 0;

                int record2Value = 0;

                int record3Value = 0;

                string lapTimeDigits = iMinutes.ToString();
                if (iSeconds < 10) lapTimeDigits = lapTimeDigits + "0" + iSeconds.ToString();
                else lapTimeDigits = lapTimeDigits + iSeconds.ToString();
                if (iHundredths < 10) lapTimeDigits = lapTimeDigits + "0" + iHundredths.ToString();
                else lapTimeDigits = lapTimeDigits + iHundredths.ToString();
                // Seconds and hundredths are zero-padded to two digits so their places line up
                // with the record format. Minutes need no padding, because a leading zero does not
                // change the integer.
                int lapTimeValue = int.Parse(lapTimeDigits);

                // Each record entry is read at track number minus 1, so PistaSelect must be at
                // least 1 and within the list.
                record = (string)Recors1[JSelectMenu.PistaSelect - 1];
                minutesPart = record.Substring(0, 2);
                secondsPart = record.Substring(3, 2);
                hundredthsPart = record.Substring(6, 2);
                record = minutesPart + secondsPart + hundredthsPart;
                record1Value = int.Parse(record);

                record = (string)Recors2[JSelectMenu.PistaSelect - 1];
                minutesPart = record.Substring(0, 2);
                secondsPart = record.Substring(3, 2);
                hundredthsPart = record.Substring(6, 2);
                record = minutesPart + secondsPart + hundredthsPart;
                record2Value = int.Parse(record);

                record = (string)Recors3[JSelectMenu.PistaSelect - 1];
                minutesPart = record.Substring(0, 2);
                secondsPart = record.Substring(3, 2);
                hundredthsPart = record.Substring(6, 2);
                record = minutesPart + secondsPart + hundredthsPart;
                record3Value = int.Parse(record);

                // Only a race not marked lost plays the win sound, marks the track "ok" and sets
                // YouWinPosition to 1.
                if (WhatPoint != 99)
                {
                    OkNoPinakas[JSelectMenu.PistaSelect - 1] = "ok";
                    WinAudio.Play();
                    YouWinPosition = 1;
                }

                // The run's coins are added to the saved total at index 1 on every finish, won or
                // lost, and the data file is saved right away.
                PosaLeftaExo = FilesDataDim[1];
                PosaLeftaWin = PosaCoinsWin;
                FilesDataDim[1] = PosaLeftaWin + PosaLeftaExo;
                FILES_DATA.SaveFile();

                // The finishing time goes into the second record slot when that slot is empty
                // ("00:00.00") or holds a slower time.
                if (record2Value == 0 || lapTimeValue < record2Value)
                    Recors2[JSelectMenu.PistaSelect - 1] = LapTimeText.text;

                FILES.SaveFile();

                // Motor torque is removed and the wheels are braked, 150 on the front and 50 on
                // the rear, so the car slows under the result screen.
                if (FrontLeftWheel != null)
                {
                    FrontLeftWheel.motorTorque = 0;
                    FrontLeftWheel.brakeTorque = 150;
                }

                if (FrontRightWheel != null)
                {
                    FrontRightWheel.motorTorque = 0;
                    FrontRightWheel.brakeTorque = 150;
                }

                if (RealLeftWheel != null)
                {
                    RealLeftWheel.motorTorque = 0;
                    RealLeftWheel.brakeTorque = 50;
                }

                if (RealRightWheel != null)
                {
                    RealRightWheel.motorTorque = 0;
                    RealRightWheel.brakeTorque = 50;
                }

                // From here on, Update and FixedUpdate skip their work and OnGUI runs the
                // race-over screen.
                PauseMenu = 2;
            }
        }
    }

    /// <summary>
    /// Turns a nitro request into a timed burn. A click on the on-screen button takes priority and
    /// sets NitroHP for the whole burn. Otherwise, while no burn runs, NitroOn follows
    /// ArrowNitro.PressNITRO truncated to an integer, with NitroHP 0 on that path. A burn ends when
    /// NitroTime runs out or when the race is over.
    /// </summary>
    public void NitroCheck()
    {
        if (NitroBottonGUI == 1)
        {
            NitroOn = 1;
            NitroBottonGUI = 0;
            // NitroHP depends on the frame time at the click: at 0.02 seconds it is 2200*0.02*80.4
            // = 3537.6.
            NitroHP = 2200 * Time.deltaTime * 80.400F;
        }
        else if (NitroOn <= 0)
        {
            NitroOn = (int)ArrowNitro.PressNITRO;
            NitroHP = 0;
        }

        if (NitroOn == 1)
        {
            NitroTime -= Time.deltaTime * 1.4F;
            if (NitroTime <= 0 || PauseMenu == 2)
            {
                NitroTime = 2;
                NitroOn = 0;
            }
        }
    }

    /// <summary>
    /// Main drive step, run in FixedUpdate after CheckRodesGround has filled the four wheel forces.
    /// It plays event sounds, updates the suspension gauge and may break the suspension, then
    /// rebuilds EngineTorque and EngineRPM and sets engine pitch. It moves GKAZI toward the pressed
    /// pedal and chooses drive, brake or coast torque for each wheel. Finally it rotates the car by
    /// TURN, sets tire stiffness from upgrades, skid and turn, and caches the body speed.
    /// </summary>
    public void CheckGkazi()
    {
        TransformPositionX = Mathf.Abs(Mathf.CeilToInt(rigidbody.transform.position.x));

        if (CarHit > 0)
        {
            CarHitAudio.volume = 0.6f;
            if (!CarHitAudio.isPlaying)
                CarHitAudio.Play();
            CarHit = 0;
        }

        if (CoinGet > 0)
        {
            CoinGetAudio.volume = 0.6f;
            if (!CoinGetAudio.isPlaying) CoinGetAudio.Play();
            else
            {
                CoinGetAudio.Stop();
                CoinGetAudio.Play();
            }

            CoinGet = 0;
        }

        // FlogaOn is exactly 1 only on the first step after it is set, so the Skasimata sound
        // starts at most once per setting. The value then decays by 2 per second.
        if (FlogaOn > 0)
        {
            if (!CarHitAudio.isPlaying && FlogaOn == 1)
                SkasimataAudio.Play();
            FlogaOn -= Time.deltaTime * 2;
        }

        Prosorina_GlistreiMprosta = GlistreiMprosta;
        Prosorina_GlistreiPlai = GlistreiPlai;

        float hitVolume = CarVolume / 2;

        float suspensionLimit;

        // The suspension limit grows by 250 per level, with a 4000 bonus from level 10: level 4
        // gives 13200 and level 10 gives 18700.
        if (PosoUpgradeSuspension >= 10) suspensionLimit = 12200 + PosoUpgradeSuspension * 250 + 4000;
        else suspensionLimit = 12200 + PosoUpgradeSuspension * 250;

        GenikoAudio.volume = hitVolume;

        MaxHitRoda = 0;

        // All four forces are set to 29000, above the 28000 threshold below, so this step plays
        // the impact sound and breaks the suspension.
        if (DestroyAllWhells == 1)
        {
            DestroyAllWhells = 888;
            FLhit = 29000;
            FRhit = 29000;
            RLhit = 29000;
            RRhit = 29000;
        }

        if (FLhit > MaxHitRoda) MaxHitRoda = (int)FLhit;

        if (FRhit > MaxHitRoda) MaxHitRoda = (int)FRhit;

        if (RLhit > MaxHitRoda) MaxHitRoda = (int)RLhit;

        if (RRhit > MaxHitRoda) MaxHitRoda = (int)RRhit;

        // The gauge percent is the largest force over the limit: 6600 against 13200 gives 50.
        HitYpolipo = MaxHitRoda - suspensionLimit;
        SuspensionTisEkatoFloat = MaxHitRoda / suspensionLimit * 100;

        // Peak hold: the shown value climbs 142 per second toward the stored peak. Once it passes
        // the peak, the peak is cleared and the value drops 12 per second, unless the suspension
        // is broken.
        if (SuspensionTisEkatoFloat > SuspensionTisEkatoFloatSave)
            SuspensionTisEkatoFloatSave = SuspensionTisEkatoFloat;

        if (SuspensionTisEkatoFloatSave > SuspensionTisEkatoPrint)
            SuspensionTisEkatoPrint += Time.deltaTime * 142;

        if (SuspensionTisEkatoPrint > SuspensionTisEkatoFloatSave && SuspensionBreak == 0)
        {
            SuspensionTisEkatoFloatSave = 0;
            SuspensionTisEkatoPrint -= Time.deltaTime * 12;
        }

        SuspensionTisEkatoInt = (int)SuspensionTisEkatoPrint;

        // Wheels are checked only above a force of 28000. The impact volume is half of CarVolume
        // scaled by force/1420. A force above the suspension limit is reset to 0 and sets
        // SuspensionBreak; with a limit of 13200, any force that gets this far exceeds it.
        if (FLhit > 28000)
        {
            if (FLhit > 740)
            {
                CarHitAudio.volume = hitVolume * FLhit / 1420;
                if (!CarHitAudio.isPlaying)
                    CarHitAudio.Play();
            }

            if (FLhit > suspensionLimit)
            {
                FLhit = 0;
                SuspensionBreak = 1;
            }
        }

        if (FRhit > 28000)
        {
            if (FRhit > 740)
            {
                CarHitAudio.volume = hitVolume * FRhit / 1420;
                if (!CarHitAudio.isPlaying)
                    CarHitAudio.Play();
            }

            if (FRhit > suspensionLimit)
            {
                FRhit = 0;
                SuspensionBreak = 1;
            }
        }

        if (RLhit > 28000)
        {
            if (RLhit > 740)
            {
                CarHitAudio.volume = hitVolume * RLhit / 1420;
                if (!CarHitAudio.isPlaying)
                    CarHitAudio.Play();
            }

            if (RLhit > suspensionLimit)
            {
                RLhit = 0;
                SuspensionBreak = 1;
            }
        }

        if (RRhit > 28000)
        {
            if (RRhit > 740)
            {
                CarHitAudio.volume = hitVolume * RRhit / 1420;
                if (!CarHitAudio.isPlaying)
                    CarHitAudio.Play();
            }

            if (RRhit > suspensionLimit)
            {
                RRhit = 0;
                SuspensionBreak = 1;
            }
        }

        // Each gear costs 20 torque plus 1. A base of 450 in gear 2 with no nitro gives 450 - 41 =
        // 409.
        EngineTorque = SaveEngineTorque - (20 * CurrentGear + 1) + NitroHP;

        if (FrontLeftWheel != null) FrontLeftWheelrpm = FrontLeftWheel.rpm;
        else FrontLeftWheelrpm = 0;

        if (FrontRightWheel != null) FrontRightWheelrpm = FrontRightWheel.rpm;
        else FrontRightWheelrpm = 0;

        if (RealLeftWheel != null) RealLeftWheelrpm = RealLeftWheel.rpm;
        else RealLeftWheelrpm = 0;

        if (RealRightWheel != null) RealRightWheelrpm = RealRightWheel.rpm;
        else RealRightWheelrpm = 0;

        EngineRPM = (FrontLeftWheelrpm + FrontRightWheelrpm + RealLeftWheelrpm + RealRightWheelrpm) / 4 *
                    GearRatio[CurrentGear];

        // Speed is the mean wheel rpm divided by 7.1, without sign; an average of 710 rpm gives
        // 100.
        Speed = Mathf.Abs((FrontLeftWheelrpm + FrontRightWheelrpm + RealLeftWheelrpm + RealRightWheelrpm) / 4 / 7.1f);

        // During the countdown the pedal only revs the engine sound. GKAZI climbs 0.02 per step up
        // to about 0.6 while UP is held and falls 0.01 otherwise; full revs give strofometro 0.2
        // and pitch 0.7. After the countdown, pitch follows EngineRPM, so EngineRPM equal to
        // MaxEngineRPM gives 0.85.
        if (Go321Int > 0)
        {
            if (UP == 1 && GKAZI < 0.6f)
                GKAZI += 0.02f;
            else if (GKAZI > 0)
                GKAZI -= 0.010f;

            if (GKAZI > 0.6f) GKAZI -= 0.1f;

            if (!CarAudio.isPlaying) CarAudio.Play();

            strofometro = Mathf.Abs(GKAZI) / 2 + 0.4f - 0.5f;
            CarAudio.pitch = strofometro + 0.5f;
        }
        else
        {
            if (!CarAudio.isPlaying) CarAudio.Play();
            CarAudio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) * 0.45f + 0.4f;
            strofometro = EngineRPM;
        }

        // If any wheel is null, the body is locked in Z position and Y rotation and torque is
        // halved. EngineTorque is rebuilt every step, so the halving does not compound.
        if (FrontLeftWheel == null || FrontRightWheel == null || RealLeftWheel == null ||
            RealRightWheel == null)
        {
            rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
            EngineTorque /= 2;
        }

        // GkaziSound moves 0.02 per step toward 0 once the lap is complete and the car has
        // stopped. It rises 0.015 per step toward 0.8 with UP and falls toward -0.6 with DOWN
        // while EngineRPM is negative. All four wheels must exist for the pedals to push it away
        // from 0.
        if (Point4 == 1 && Speed <= 2)
            if (rigidbody.velocity.magnitude < 1 && GkaziSound > 0)
                GkaziSound -= 0.020f;
        if (Point4 == 1 && Speed <= 2)
            if (rigidbody.velocity.magnitude < 1 && GkaziSound < 0)
                GkaziSound += 0.020f;

        if (UP == 1 && GkaziSound < 0.8f && Go321Int <= 0 && EngineRPM > 0 && FrontLeftWheel != null &&
            FrontRightWheel != null && RealLeftWheel != null && RealRightWheel != null)
            GkaziSound += 0.015F;
        if (UP == 0 && GkaziSound > 0 && Go321Int <= 0)
            GkaziSound -= 0.020F;
        if (DOWN == 1 && GkaziSound > -0.6f && Go321Int <= 0 && EngineRPM < 0 && FrontLeftWheel != null &&
            FrontRightWheel != null && RealLeftWheel != null && RealRightWheel != null)
            GkaziSound -= 0.010F;
        if (DOWN == 0 && GkaziSound < 0 && Go321Int <= 0 && EngineRPM < 0) GkaziSound += 0.020F;

        // After the countdown, GKAZI follows the pedals. UP adds 0.05 per step up to 1. On release
        // it loses 0.05 while above 0.1 and another 0.01 while above 0.01, in the same step. DOWN
        // subtracts 0.2 down to -1, and releasing DOWN adds 0.2 back toward 0. GetGkazi copies
        // each change.
        if (UP == 1 && GKAZI < 1f && Go321Int <= 0)
        {
            GKAZI += 0.05F;
            GetGkazi = GKAZI;
        }

        if (UP == 0 && GKAZI > 0.1f && Go321Int <= 0)
        {
            GKAZI -= 0.05F;
            GetGkazi = GKAZI;
        }

        if (UP == 0 && GKAZI > 0.01f && Go321Int <= 0)
        {
            GKAZI -= 0.01f;
            GetGkazi = GKAZI;
        }

        if (DOWN == 1 && GKAZI > -1f && Go321Int <= 0)
        {
            GKAZI -= 0.200F;
            GetGkazi = GKAZI;
        }

        if (DOWN == 0 && GKAZI < 0 && Go321Int <= 0)
        {
            GKAZI += 0.200F;
            GetGkazi = GKAZI;
        }

        // A level 3 engine and level 2 wheels without nitro give 160 + 0.6 + 5.6 = 166.2.
        MaxSpeed = 160 + PosoUpgradeEngine * 0.200F + PosoUpgradeWheels * 2.8f + NitroHP / 80;

        // Drive branch: below MaxSpeed with a positive pedal, throttle is a quarter of
        // EngineTorque times the gear ratio times the pedal, and brakes are released. With a ratio
        // of 3, torque 409 and pedal 1, that is 306.75.
        if (Speed < MaxSpeed && GetGkazi > 0)
        {
            throttle = EngineTorque / 4 * GearRatio[CurrentGear] * GetGkazi;
            if (FrontLeftWheel != null) FrontLeftWheel.brakeTorque = 0;
            if (FrontRightWheel != null) FrontRightWheel.brakeTorque = 0;
            if (RealLeftWheel != null) RealLeftWheel.brakeTorque = 0;
            if (RealRightWheel != null) RealRightWheel.brakeTorque = 0;
        }
        else
        {
            // Braking branch, used only above 27 units per second with a negative pedal. While the
            // front-left wheel turns forward, each front wheel gets 550 and each rear wheel 570,
            // plus 50 per brake level. The throttle here divides by the gear ratio instead of
            // multiplying, times the negative pedal, and drops to 0 once the front-left wheel is
            // at -150 rpm or below.
            if (GetGkazi < 0 && rigidbody.velocity.magnitude > 27)
            {
                if (FrontLeftWheelrpm > 0)
                {
                    if (FrontLeftWheel != null) FrontLeftWheel.brakeTorque = 550 + PosoUpgradeBrake * 50;
                    if (FrontRightWheel != null) FrontRightWheel.brakeTorque = 550 + PosoUpgradeBrake * 50;
                    if (RealLeftWheel != null) RealLeftWheel.brakeTorque = 570 + PosoUpgradeBrake * 50;
                    if (RealRightWheel != null) RealRightWheel.brakeTorque = 570 + PosoUpgradeBrake * 50;
                }
                else
                {
                    if (FrontLeftWheelrpm <= 0)
                    {
                        if (FrontLeftWheel != null) FrontLeftWheel.brakeTorque = 0;
                        if (FrontRightWheel != null) FrontRightWheel.brakeTorque = 0;
                        if (RealLeftWheel != null) RealLeftWheel.brakeTorque = 0;
                        if (RealRightWheel != null) RealRightWheel.brakeTorque = 0;
                    }
                }

                if (FrontLeftWheelrpm > -150)
                    throttle = Prosorina_EngineTorque / GearRatio[CurrentGear] * GetGkazi;
                else throttle = 0;
            }
            else
            {
                throttle = 0;
                if (FrontLeftWheel != null) FrontLeftWheel.brakeTorque = 0;
                if (FrontRightWheel != null) FrontRightWheel.brakeTorque = 0;
                if (RealLeftWheel != null) RealLeftWheel.brakeTorque = 0;
                if (RealRightWheel != null) RealRightWheel.brakeTorque = 0;
            }
        }


        // A light pedal (0 to 0.2) while the front-left wheel turns above 50 rpm puts 90 brake
        // torque on every wheel, which drags a coasting car down.
        if (GetGkazi >= 0 && GetGkazi <= 0.2f && FrontLeftWheelrpm > 0 && FrontLeftWheelrpm > 50)
        {
            if (FrontLeftWheel != null) FrontLeftWheel.brakeTorque = 90;
            if (FrontRightWheel != null) FrontRightWheel.brakeTorque = 90;
            if (RealLeftWheel != null) RealLeftWheel.brakeTorque = 90;
            if (RealRightWheel != null) RealRightWheel.brakeTorque = 90;
        }

        // Brake-light material intensity is 6 while DOWN is held and the front-left wheel is not
        // turning backward, otherwise 0.2.
        if (DOWN == 1 && FrontLeftWheel != null && FrontLeftWheel.rpm >= 0)
        {
            if (FrontLeftWheel != null && FrontLeftWheel.rpm >= 0)
                brakeLights.SetFloat("_Intensity", 6);
        }
        else brakeLights.SetFloat("_Intensity", 0.2f);

        // At or below 24.5 units per second with a light or negative pedal, throttle is forced to
        // 320. The braking branch needs more than 27, so the two never overlap.
        if (rigidbody.velocity.magnitude <= 24.5f && GetGkazi <= 0.2f) throttle = 320;


        if (PataoXoma == 1)
        {
            if (UP == 1) throttle /= 4;
            else if (DOWN == 1) throttle /= 1;
        }

        // Torque is applied only while EngineRPM is below MaxStrofes. Any wheel at 1950 rpm or
        // more gets no motor torque and a brake of 20, and during the countdown every wheel is
        // held with 2550. With a pedal of 0 or less, a wheel above -100 rpm gets the throttle
        // again, even past the 1950 cut.
        if (EngineRPM < MaxStrofes)
        {
            if (throttle < -250) throttle = -250;

            if (FrontLeftWheel != null)
                if (FrontLeftWheel.rpm < 1950)
                    FrontLeftWheel.motorTorque = throttle;
                else
                {
                    FrontLeftWheel.motorTorque = 0;
                    FrontLeftWheel.brakeTorque = 20;
                }

            if (FrontRightWheel != null)
                if (FrontRightWheel.rpm < 1950)
                    FrontRightWheel.motorTorque = throttle;
                else
                {
                    FrontRightWheel.motorTorque = 0;
                    FrontRightWheel.brakeTorque = 20;
                }

            if (RealLeftWheel != null)
                if (RealLeftWheel.rpm < 1950)
                    RealLeftWheel.motorTorque = throttle;
                else
                {
                    RealLeftWheel.motorTorque = 0;
                    RealLeftWheel.brakeTorque = 20;
                }

            if (RealRightWheel != null)
                if (RealRightWheel.rpm < 1950)
                    RealRightWheel.motorTorque = throttle;
                else
                {
                    RealRightWheel.motorTorque = 0;
                    RealRightWheel.brakeTorque = 20;
                }

            if (Go321Int > 0)
            {
                if (FrontLeftWheel != null) FrontLeftWheel.brakeTorque = 2550;
                if (FrontRightWheel != null) FrontRightWheel.brakeTorque = 2550;
                if (RealLeftWheel != null) RealLeftWheel.brakeTorque = 2550;
                if (RealRightWheel != null) RealRightWheel.brakeTorque = 2550;
            }

            // Saved here so the next step's braking branch uses this step's EngineTorque.
            Prosorina_EngineTorque = EngineTorque;
            if (FrontLeftWheel != null && FrontLeftWheel.rpm > -100 && GetGkazi <= 0)
                FrontLeftWheel.motorTorque = throttle;

            if (FrontRightWheel != null && FrontRightWheel.rpm > -100 && GetGkazi <= 0)
                FrontRightWheel.motorTorque = throttle;
            if (RealLeftWheel != null && RealLeftWheel.rpm > -100 && GetGkazi <= 0)
                RealLeftWheel.motorTorque = throttle;
            if (RealRightWheel != null && RealRightWheel.rpm > -100 && GetGkazi <= 0)
                RealRightWheel.motorTorque = throttle;
        }
        else
        {
            if (FrontLeftWheel != null) FrontLeftWheel.motorTorque = 0;
            if (FrontRightWheel != null) FrontRightWheel.motorTorque = 0;
            if (RealLeftWheel != null) RealLeftWheel.motorTorque = 0;
            if (RealRightWheel != null) RealRightWheel.motorTorque = 0;
        }

        // The side-grip factor falls with steering and speed: TURN 0 at 20 units per second gives
        // 1.4 - 0.5/5 = 1.3.
        float turnGrip = 1.4f - Mathf.Abs(TURN + RigidbodyVelocityMagnitude / 40) / 5;
        // The body yaws about the midpoint of the two front wheels, converted to world space, by
        // TURN*2 degrees per second. CheckTurn later resets the yaw to 180.
        if (FrontLeftWheel != null && FrontRightWheel != null)
            transform.RotateAround(
                transform.TransformPoint((FrontLeftWheel.transform.localPosition + FrontRightWheel.transform.localPosition) *
                                         0.5f), transform.up, TURN * 2 * Time.deltaTime);


        // The skid loop plays only with more than three XomaClone objects present and a positive
        // SkidMetritis, and stops otherwise.
        if (PosaFindXomaClone > 3)
        {
            SkidAudio.volume = CarVolume * 1f;
            if (!SkidAudio.isPlaying && SkidMetritis > 0) SkidAudio.Play();
            else if (SkidAudio.isPlaying && SkidMetritis <= 0) SkidAudio.Stop();
        }
        else
        {
            if (SkidAudio.isPlaying)
                SkidAudio.Stop();
        }

        // SkidMetritis 30 gives 1 - 30/60 = 0.5, halving front side grip. The rear wheels leave
        // this factor out.
        float skidGrip = 1 - SkidMetritis / 3 / 20;

        // Forward stiffness is 9000 times (1.5 + wheel level/20) times 1.4, so level 2 gives 9000
        // * 1.6 * 1.4 = 20160. Side stiffness uses 1.2 in place of 1.4 and is multiplied by the
        // turn factor and by 1.2, and on the front also by the skid factor.
        if (FrontLeftWheel != null)
        {
            WheelFrictionCurve forwardFriction = FrontLeftWheel.forwardFriction;
            forwardFriction.stiffness = Vstiffness * (1.5f + PosoUpgradeWheels / 20) * Prosorina_GlistreiMprosta * 1f;
            FrontLeftWheel.forwardFriction = forwardFriction;

            WheelFrictionCurve sidewaysFriction = FrontLeftWheel.sidewaysFriction;
            sidewaysFriction.stiffness = Vstiffness * skidGrip * (1.5f + PosoUpgradeWheels / 20) * Prosorina_GlistreiPlai * turnGrip *
                                         1.2f;
            FrontLeftWheel.sidewaysFriction = sidewaysFriction;
        }

        if (FrontRightWheel != null)
        {
            WheelFrictionCurve forwardFriction = FrontRightWheel.forwardFriction;
            forwardFriction.stiffness = Vstiffness * (1.5f + PosoUpgradeWheels / 20) * Prosorina_GlistreiMprosta * 1f;
            FrontRightWheel.forwardFriction = forwardFriction;

            WheelFrictionCurve sidewaysFriction = FrontRightWheel.sidewaysFriction;
            sidewaysFriction.stiffness = Vstiffness * skidGrip * (1.5f + PosoUpgradeWheels / 20) * Prosorina_GlistreiPlai * turnGrip *
                                         1.2f;
            FrontRightWheel.sidewaysFriction = sidewaysFriction;
        }

        if (RealLeftWheel != null)
        {
            WheelFrictionCurve forwardFriction = RealLeftWheel.forwardFriction;
            forwardFriction.stiffness = Vstiffness * (1.5f + PosoUpgradeWheels / 20) * Prosorina_GlistreiMprosta * 1f;
            RealLeftWheel.forwardFriction = forwardFriction;

            WheelFrictionCurve sidewaysFriction = RealLeftWheel.sidewaysFriction;
            sidewaysFriction.stiffness = Vstiffness * (1.5f + PosoUpgradeWheels / 20) * Prosorina_GlistreiPlai * turnGrip * 1.2f;
            RealLeftWheel.sidewaysFriction = sidewaysFriction;
        }

        if (RealRightWheel != null)
        {
            WheelFrictionCurve forwardFriction = RealRightWheel.forwardFriction;
            forwardFriction.stiffness = Vstiffness * (1.5f + PosoUpgradeWheels / 20) * Prosorina_GlistreiMprosta * 1f;
            RealRightWheel.forwardFriction = forwardFriction;

            WheelFrictionCurve sidewaysFriction = RealRightWheel.sidewaysFriction;
            sidewaysFriction.stiffness = Vstiffness * (1.5f + PosoUpgradeWheels / 20) * Prosorina_GlistreiPlai * turnGrip * 1.2f;
            RealRightWheel.sidewaysFriction = sidewaysFriction;
        }

        // Cached for OnGUI, CheckTurn and the next step.
        RigidbodyVelocityMagnitude = rigidbody.velocity.magnitude;
    }

    /// <summary>
    /// Reads each wheel's contact force into its field, or 0 when the wheel is off the ground. A
    /// null wheel leaves its field unchanged, because the else belongs to the inner if. While any
    /// field reads 0, the body is pushed down by deltaTime*1800*speed/20, which is 36 at 0.02
    /// seconds and 20 units per second.
    /// </summary>
    public void CheckRodesGround()
    {
        if (FrontLeftWheel != null)
            if (FrontLeftWheel.GetGroundHit(out hit))
                FLhit = hit.force;
            else FLhit = 0;

        if (FrontRightWheel != null)
            if (FrontRightWheel.GetGroundHit(out hit))
                FRhit = hit.force;
            else FRhit = 0;

        if (RealLeftWheel != null)
            if (RealLeftWheel.GetGroundHit(out hit))
                RLhit = hit.force;
            else RLhit = 0;

        if (RealRightWheel != null)
            if (RealRightWheel.GetGroundHit(out hit))
                RRhit = hit.force;
            else RRhit = 0;

        if (FRhit == 0 || FLhit == 0 || RRhit == 0 || RLhit == 0)
            rigidbody.AddForce(Vector3.up * -(Time.deltaTime * 1800 * (rigidbody.velocity.magnitude / 20)));
    }

    /// <summary>
    /// Sets LEFT, RIGHT, UP and DOWN to 1 or 0. While the Vertical or Horizontal axis is non-zero,
    /// only the four arrow keys are read. Otherwise the flags are copied from the static fields of
    /// the on-screen arrow buttons.
    /// </summary>
    public void CheckPliktra()
    {
        if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0)
        {
            if (Input.GetKey("left")) LEFT = 1;
            else LEFT = 0;
            if (Input.GetKey("right")) RIGHT = 1;
            else RIGHT = 0;
            if (Input.GetKey("up")) UP = 1;
            else UP = 0;
            if (Input.GetKey("down")) DOWN = 1;
            else DOWN = 0;
        }
        else
        {
            LEFT = ArrowLEFT.PressLEFT;
            RIGHT = ArrowRIGHT.PressRIGHT;
            UP = _OKArrowUP.PressUP;
            DOWN = ArrowDOWN.PressDOWN;
        }
    }

    /// <summary>
    /// Applies steering as sideways force and sets suspension squat. It damps Z velocity when no
    /// steering key is held and pins yaw to 180 degrees and the center-of-mass height to 0. The
    /// pedals lower the front or rear suspension, and the steering key tilts one side and pushes
    /// the car along world Z. It also clamps height and roll and computes the steering figures,
    /// while wheel steer angles stay at 0.
    /// </summary>
    public void CheckTurn()
    {
        FastTurn = 2.850F;
        if (FastTurn < 0.450f) FastTurn = 0.450f;

        // With no steering key, Z velocity is divided by 1 + 3.3*deltaTime; at 0.02 seconds that
        // is 1.066, about 6 percent less each step.
        if (LEFT == 0 && RIGHT == 0)
        {
            float slowedVelocityZ = rigidbody.velocity.z / (1 + Time.deltaTime * 3.3f);

            Vector3 velocity = rigidbody.velocity;
            velocity.z = slowedVelocityZ;
            rigidbody.velocity = velocity;
        }

        if (AlagiTaxititas < 1 && Go321Int <= 0) AlagiTaxititas += 1 * Time.deltaTime * 3;

        // Yaw is forced to 180 degrees every step, after CheckGkazi's rotation, so the car keeps
        // facing one way and moves sideways only through the Z forces below.
        Vector3 eulerAngles = transform.eulerAngles;
        eulerAngles.y = 180;
        transform.eulerAngles = eulerAngles;

        Vector3 centerOfMass = rigidbody.centerOfMass;
        centerOfMass.y = 0;
        rigidbody.centerOfMass = centerOfMass;

        // Squat from the pedals, scaled by AlagiTaxititas. With UP and a ramp of 1, front travel
        // is 0.35 and rear 0.15; with DOWN, front is 0.05 and rear 0.25.
        if (LEFT == 0 && RIGHT == 0 && FrontLeftWheel != null && FrontRightWheel != null && RealLeftWheel != null &&
            RealRightWheel != null)
        {
            FrontLeftWheel.suspensionDistance = (0.2f + UP * 0.150f * AlagiTaxititas) -
                                                (DOWN * 0.150f * AlagiTaxititas);

            FrontRightWheel.suspensionDistance = (0.2f + UP * 0.150f * AlagiTaxititas) -
                                                 (DOWN * 0.150f * AlagiTaxititas);

            RealLeftWheel.suspensionDistance = (0.2f - UP * 0.050f * AlagiTaxititas) +
                                               (DOWN * 0.050f * AlagiTaxititas);

            RealRightWheel.suspensionDistance = (0.2f - UP * 0.050f * AlagiTaxititas) +
                                                (DOWN * 0.050f * AlagiTaxititas);
        }

        // Above 15 units per second, the left-side wheels get 0.15 more travel. The push along -Z
        // is deltaTime*900*speed, capped at 750: 0.02 seconds at 30 gives 540, while 50 would give
        // 900 and is capped.
        if (LEFT == 1 && FrontLeftWheel != null && FrontRightWheel != null && RealLeftWheel != null &&
            RealRightWheel != null)
        {
            if (RigidbodyVelocityMagnitude > 15)
            {
                FrontLeftWheel.suspensionDistance = (0.2f + UP * 0.150f * AlagiTaxititas) -
                                                    (DOWN * 0.150f * AlagiTaxititas) + LEFT * 0.150f;

                FrontRightWheel.suspensionDistance = (0.2f + UP * 0.150f * AlagiTaxititas) -
                                                     (DOWN * 0.150f * AlagiTaxititas);

                RealLeftWheel.suspensionDistance = (0.2f - UP * 0.050f * AlagiTaxititas) +
                                                   (DOWN * 0.050f * AlagiTaxititas) + LEFT * 0.150f;

                RealRightWheel.suspensionDistance = (0.2f - UP * 0.050f * AlagiTaxititas) +
                                                    (DOWN * 0.050f * AlagiTaxititas);
            }

            if (Time.deltaTime * 900 * RigidbodyVelocityMagnitude < 750)
                rigidbody.AddForce(Vector3.forward * -Time.deltaTime * 900 * RigidbodyVelocityMagnitude);
            else
                rigidbody.AddForce(Vector3.forward * -750);
        }

        // TURN returns toward 0 by 0.05 per step once LEFT is released; the RIGHT block below does
        // the same from the other side.
        if (LEFT == 0)
            if (TURN < 0)
                TURN += 0.050f;

        // Mirror of the LEFT case: the right-side wheels get the extra travel and the push goes
        // along +Z.
        if (RIGHT == 1 && FrontLeftWheel != null && FrontRightWheel != null && RealLeftWheel != null &&
            RealRightWheel != null)
        {
            if (RigidbodyVelocityMagnitude > 15)
            {
                FrontLeftWheel.suspensionDistance = (0.2f + UP * 0.150f * AlagiTaxititas) -
                                                    (DOWN * 0.150f * AlagiTaxititas);

                FrontRightWheel.suspensionDistance = (0.2f + UP * 0.150f * AlagiTaxititas) -
                                                     (DOWN * 0.150f * AlagiTaxititas) + RIGHT * 0.150f;

                RealLeftWheel.suspensionDistance = (0.2f - UP * 0.050f * AlagiTaxititas) +
                                                   (DOWN * 0.050f * AlagiTaxititas);

                RealRightWheel.suspensionDistance = (0.2f - UP * 0.050f * AlagiTaxititas) +
                                                    (DOWN * 0.050f * AlagiTaxititas) + RIGHT * 0.150f;
            }

            if (Time.deltaTime * 900 * RigidbodyVelocityMagnitude < 750)
                rigidbody.AddForce(Vector3.forward * Time.deltaTime * 900 * RigidbodyVelocityMagnitude);
            else
                rigidbody.AddForce(Vector3.forward * 750);
        }

        if (RIGHT == 0)
            if (TURN > 0)
                TURN -= 0.050f;

        // Height is capped at 0.5.
        if (transform.position.y > 0.5f)
        {
            Vector3 position = transform.position;
            position.y = 0.5f;
            transform.position = position;
        }

        rigidbody.angularDrag = 22;

        // Roll between 9 and 200 degrees is set back to 9. Values of 200 and up, which include
        // small negative rolls, are left alone.
        if (transform.eulerAngles.z > 9)
            if (transform.eulerAngles.z < 200)
            {
                Vector3 tiltAngles = transform.eulerAngles;
                tiltAngles.z = 9;
                transform.eulerAngles = tiltAngles;
            }

        // DiaforaTurn is the yaw offset from 180 divided by 80, capped at 0.3.
        DiaforaTurn = Mathf.Abs(180 - transform.eulerAngles.y) / 80;
        if (DiaforaTurn > 0.300f) DiaforaTurn = 0.300f;

        // HowTurn falls with speed to a floor of 3.4: 20 units per second gives 10 - 4.44 = 5.56,
        // while 40 gives 1.11 and is raised to 3.4. TimoniStribi scales it by TURN, 3.8, deltaTime
        // and 40.
        HowTurn = 10 - RigidbodyVelocityMagnitude / 4.5f;
        if (HowTurn < 3.4f) HowTurn = 3.4f;

        TimoniStribi = HowTurn * TURN * 3.8f * Time.deltaTime * 40;

        // Wheel steer angles are held at 0; turning comes from the forces and rotation above.
        if (FrontLeftWheel != null) FrontLeftWheel.steerAngle = 0;
        if (FrontRightWheel != null) FrontRightWheel.steerAngle = 0;
    }

    /// <summary>
    /// Physics work stops once the race is over. The order matters: CheckRodesGround fills the
    /// wheel forces that CheckGkazi reads, and CheckTurn uses the speed CheckGkazi has just cached.
    /// </summary>
    public void FixedUpdate()
    {
        if (PauseMenu != 2)
        {
            CheckRodesGround();
            CheckGkazi();
            CheckTurn();
        }
    }

    /// <summary>
    /// Frame work stops once the race is over. DisplayTime runs before CheckIfPoint, so the finish
    /// check uses the minutes, seconds and text it has just built. Input is read before the nitro
    /// and gear logic.
    /// </summary>
    public void Update()
    {
        if (PauseMenu != 2)
        {
            DisplayTime();
            CheckPliktra();
            SetupCenterOfMass();
            CheckIfPoint();
            NitroCheck();
            ShiftGears();
        }
    }

    /// <summary>
    /// Picks a gear from EngineRPM, which uses all four wheels, by testing the front-left wheel
    /// alone. At 600 rpm or below it drops to gear 0. At or above MaxEngineRPM it takes the first
    /// index whose ratio times wheel rpm is below MaxEngineRPM. At or below MinEngineRPM it takes
    /// the highest index whose product is above MinEngineRPM. With ratios 4, 3, 2 and 900 rpm, the
    /// first search gives 3600, then 2700, so gear 1. A match resets AlagiTaxititas; no match keeps
    /// the gear.
    /// </summary>
    public void ShiftGears()
    {
        if (EngineRPM <= 600) CurrentGear = 0;

        int appropriateGear;

        if (EngineRPM >= MaxEngineRPM)
        {
            appropriateGear = CurrentGear;
            for (int i = 0; i < GearRatio.Length; i++)
                if (FrontLeftWheel != null)
                    if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
                    {
                        appropriateGear = i;
                        AlagiTaxititas = 0;
                        break;
                    }

            CurrentGear = appropriateGear;
        }

        if (EngineRPM <= MinEngineRPM)
        {
            appropriateGear = CurrentGear;
            for (int j = GearRatio.Length - 1; j >= 0; j--)
                if (FrontLeftWheel != null)
                    if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
                    {
                        appropriateGear = j;
                        AlagiTaxititas = 0;
                        break;
                    }

            CurrentGear = appropriateGear;
        }
    }
}
