/*
 * Scene tests for the driving scripts: the thief chase and police car, the parking car, the
 * waypoint-following AI car, obstacle sensors, wheel meshes, the following camera and small moving
 * props. Helpers build each vehicle with four WheelColliders in a fixed order and the textures its
 * GUI draws. Hold feeds a touch over two short frames. Road makes inactive template objects whose
 * copies are counted by their "(Clone)" name. Tests read wheel torques and angles, rigidbody
 * fields, clone counts, drawn texture names and the scripts' static score and game-state fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests : SceneTest
{
    /// <summary>
    /// Returns the wheels in the order FL, FR, RL, RR. Callers unpack them by index, so the order
    /// must match the tuple they assign to.
    /// </summary>
    static WheelCollider[] Wheels() => new[] { "FL", "FR", "RL", "RR" }.Select(n => Make<WheelCollider>("Wheel" + n)).ToArray();

    /// <summary>
    /// Counts only copies, by the "(Clone)" suffix added to the template's name. The templates
    /// themselves are not counted.
    /// </summary>
    static int Clones(string name) => Host.Objects.Count(o => o.name == name + "(Clone)");

    /// <summary>A finger held at that screen point: the script reads it in Update, the wheels take it in the next FixedUpdate.</summary>
    static void Hold(float x, float y, TouchPhase phase = TouchPhase.Stationary)
    {
        Host.Touch(phase, x, y);
        Host.Frame(0.02f);
        Host.Frame(0.02f);
    }

    static SmallCarControlScript PoliceCar(Transform thief = null)
    {
        var go = new GameObject("PoliceCar");
        go.AddComponent<Rigidbody>();
        go.AddComponent<AudioSource>();
        var car = go.AddComponent<SmallCarControlScript>();
        var wheels = Wheels();
        (car.WheelFL, car.WheelFR, car.WheelRL, car.WheelRR) = (wheels[0], wheels[1], wheels[2], wheels[3]);
        car.RLParkObj = new GameObject("RLPark").transform;
        car.RRParkObj = new GameObject("RRPark").transform;
        car.style = new GUIStyle();
        // With no thief given, a ThiefCar box is placed at y 50 with its script disabled. The
        // chase logic stays off, and the thief stays out of any cast along the ground, as the
        // first half of the ray test relies on.
        if (thief == null)
        {
            thief = Make<Collider>("ThiefCar").transform;
            thief.gameObject.AddComponent<ThiefCarScript>().enabled = false;
            thief.tag = "ThiefCar";
            thief.position = new Vector3(0f, 50f, 0f);
        }
        car.ThiefCar = thief;
        car.LevelCompTex = Scenes.Tex("level complete");
        car.GameOverTex = Scenes.Tex("game over");
        car.GamePauseTex = Scenes.Tex("pause dialog");
        car.QuitTex = Scenes.Tex("quit dialog");
        car.speedOMeterDial = Scenes.Tex("dial");
        car.speedOMeterPointer = Scenes.Tex("pointer");
        return car;
    }

    static ThiefCarScript Chase(out SmallCarControlScript police)
    {
        var thief = new GameObject("ThiefCar");
        var chase = thief.AddComponent<ThiefCarScript>();
        chase.audioSource = thief.AddComponent<AudioSource>();
        chase.Theifcamera = Make<Camera>("ThiefCamera");
        chase.ThiefCar = thief.transform;
        police = PoliceCar(thief.transform);
        // The police car starts disabled and inactive, so only the thief drives until the
        // hand-over.
        police.enabled = false;
        police.gameObject.active = false;
        chase.PoliceCar = police.transform;
        (chase.Road1, chase.Road2, chase.terrian, chase.RoadCol1, chase.RoadCol2) = (Road("Road1"), Road("Road2"), Road("terrian"), Road("RoadCol1"), Road("RoadCol2"));
        return chase;
    }

    /// <summary>
    /// Templates are inactive, so Physics casts and GameObject.Find pass over them.
    /// </summary>
    static Transform Road(string name) => new GameObject(name) { active = false }.transform;

    [Fact]
    public void TheThiefRunsAheadThenHandsTheChaseToThePoliceCar()
    {
        var chase = Chase(out var police);
        Host.Frame(0.1f);
        // The thief is at z 2.5 after 0.1 s and z 32.5 after 1.3 s. Those positions fit 25 units a
        // second.
        Assert.Equal(2.5f, chase.transform.position.z);
        Assert.True(chase.audioSource.isPlaying);
        Run(1f);
        Assert.True(chase.Theifcamera.enabled);
        Assert.False(police.active);
        Run(0.2f);
        // Between 1.1 s and 1.3 s the chase hands over: the thief camera turns off, the police car
        // becomes active and enabled, and the thief's audio stops.
        Assert.False(chase.Theifcamera.enabled);
        Assert.True(police.active);
        Assert.True(police.enabled);
        Assert.False(chase.audioSource.isPlaying);
        Assert.Equal(32.5f, chase.transform.position.z);
    }

    [Fact]
    public void RoadSetsArePlacedFurtherAlongEveryTwentySeconds()
    {
        Chase(out _);
        // The loop stops at the first frame that made a Road1 clone, at most 22 one-second frames.
        // Each of the five templates then has 5 clones.
        for (int i = 0; i < 22 && Clones("Road1") == 0; i++) Host.Frame(1f);
        Assert.Equal(new[] { 5, 5, 5, 5, 5 }, new[] { "Road1", "Road2", "terrian", "RoadCol1", "RoadCol2" }.Select(Clones));
        // 19 s later no new batch has come, but 2 s after that the second batch doubles Road1 to
        // 10.
        Run(19f, 1f);
        Assert.Equal(5, Clones("Road1"));
        Run(2f, 1f);
        Assert.Equal(10, Clones("Road1"));
        // The ten Road1 clones sit at z 3200, 6400, ..., 32000, each one 3200 further than the
        // last.
        Assert.Equal(Enumerable.Range(1, 10).Select(i => i * 3200f),
            Host.Objects.Where(o => o.name == "Road1(Clone)").Select(o => o.transform.position.z).OrderBy(z => z));
    }

    [Fact]
    public void PolicePedalsDriveBrakeAndReverse()
    {
        var car = PoliceCar();
        Host.Frame(0.1f);
        // A finger held at (750, 80) puts 80 motor torque on all four wheels, and lifting it drops
        // them to 0.
        Hold(750, 80);
        Assert.All(new[] { car.WheelFL, car.WheelFR, car.WheelRL, car.WheelRR }, w => Assert.Equal(80f, w.motorTorque));
        Hold(750, 80, TouchPhase.Ended);
        Assert.Equal(0f, car.WheelRL.motorTorque);
        // A touch that begins at (740, 260) switches to reverse, so the same pedal then gives -80.
        Hold(740, 260, TouchPhase.Began);
        Hold(750, 80);
        Assert.Equal(-80f, car.WheelFR.motorTorque);
        // Holding (600, 80) brakes: the rear wheels get 60 brake torque and the motor torque is 0.
        // Lifting clears both.
        Hold(600, 80);
        Assert.Equal(0f, car.WheelFL.motorTorque);
        Assert.Equal(60f, car.WheelRL.brakeTorque);
        Assert.Equal(60f, car.WheelRR.brakeTorque);
        Assert.Equal(0f, car.WheelRR.motorTorque);
        Hold(600, 80, TouchPhase.Ended);
        Assert.Equal(0f, car.WheelRL.brakeTorque);
        Assert.Equal(0f, car.WheelRL.motorTorque);
    }

    [Fact]
    public void TiltOrTheKeyboardAxisTurnsThePoliceCarsFrontWheels()
    {
        var car = PoliceCar();
        Host.Frame(0.1f);
        Assert.Equal(0f, car.WheelFL.steerAngle);
        // A Horizontal axis of 1 turns both front wheels to 7°. With no axis, a tilt x of -0.5
        // gives about -3.49°, and zero tilt straightens them.
        Host.Axes["Horizontal"] = 1f;
        Host.Frame(0.1f);
        Assert.Equal(7f, car.WheelFL.steerAngle);
        Assert.Equal(7f, car.WheelFR.steerAngle);
        Host.Axes.Clear();
        Host.Tilt = new Vector3(-0.5f, 0f, 0f);
        Host.Frame(0.1f);
        Assert.Equal(-3.49f, car.WheelFL.steerAngle, 2);
        Host.Tilt = Vector3.zero;
        Host.Frame(0.1f);
        Assert.Equal(0f, car.WheelFR.steerAngle);
    }

    [Fact]
    public void ARayMeetingTheThiefCarCompletesTheChase()
    {
        SmallCarControlScript.Total_Score = 0;
        int shown = HZInterstitialAd.shown;
        var car = PoliceCar();
        // First case: both park points at x ±1, the thief up at y 50 and a wall at x -5. Nothing
        // completes.
        car.RLParkObj.position = new Vector3(-1f, 0f, 0f);
        car.RRParkObj.position = new Vector3(1f, 0f, 0f);
        Host.Frame(0.1f);
        Assert.DoesNotContain("level complete", Host.Drawn);
        Make<Collider>("Wall").transform.position = new Vector3(-5f, 0f, 0f);
        Host.Frame(0.1f);
        Assert.DoesNotContain("level complete", Host.Drawn);

        Host.Clear();
        // Second case: the thief is at x 5, the RR point at x 1 and RL left at the origin. After
        // two frames the chase completes.
        car = PoliceCar();
        car.RRParkObj.position = new Vector3(1f, 0f, 0f);
        car.ThiefCar.position = new Vector3(5f, 0f, 0f);
        Make<Collider>("Wall").transform.position = new Vector3(-5f, 0f, 0f);
        Host.Frame(0.1f);
        Host.Frame(0.1f);
        // Completion adds 100 score, shows one more interstitial and makes one AdmobInterst clone.
        // It also deactivates the thief, draws "level complete" and sets time to 0.
        Assert.Equal(100, SmallCarControlScript.Total_Score);
        Assert.Equal(shown + 1, HZInterstitialAd.shown);
        Assert.Equal(1, Clones("AdmobInterst"));
        Assert.False(car.ThiefCar.active);
        Assert.Contains("level complete", Host.Drawn);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void CoinsScoreAndCrashesWithCarsCostChances()
    {
        SmallCarControlScript.Total_Score = 0;
        var car = PoliceCar();
        Host.Frame(0.1f);
        var coin = new GameObject("Coin") { tag = "Coin" }.AddComponent<Collider>();
        // The Cone trigger adds no score. The Coin adds 100 score and 1 coin and destroys the
        // coin's object.
        car.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Cone"));
        car.gameObject.SendMessage("OnTriggerEnter", coin);
        Host.Frame(0.1f);
        Assert.Equal(100, SmallCarControlScript.Total_Score);
        Assert.Equal(1, car.Coins);
        Assert.False(coin.gameObject);
        // An untagged wall and a Car-tagged crash are both sent. Chances ends at 2.
        car.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Wall")));
        car.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Traffic") { tag = "Car" }));
        Assert.Equal(2, car.Chances);
    }

    [Fact]
    public void ThePoliceClockCountsDownFrom250ToGameOver()
    {
        var car = PoliceCar();
        Host.Frame(0.1f);
        // The clock draws 250 at the start and 1 after 249 more seconds, with the round still on.
        // The next second ends it, draws "game over" and makes one AdmobInterst clone.
        Assert.Contains("250", Host.Drawn);
        Run(249f, 1f);
        Assert.Contains("1", Host.Drawn);
        Assert.False(GameManager.GAME_OVER);
        Host.Frame(1f);
        Assert.True(GameManager.GAME_OVER);
        Assert.Contains("game over", Host.Drawn);
        Assert.Equal(1, Clones("AdmobInterst"));
    }

    [Fact]
    public void PoliceCarPauseAndQuitDialogs()
    {
        PoliceCar();
        Host.Frame(0.1f);
        // The GUI button at (740, 40) pauses. It sets GAME_PAUSED, time 0, draws the dialog and
        // makes an ad clone. (500, 240) resumes.
        ClickGui(740, 40);
        Assert.True(GameManager.GAME_PAUSED);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("pause dialog", Host.Drawn);
        Assert.Equal(1, Clones("AdmobInterst"));
        ClickGui(500, 240);
        Assert.False(GameManager.GAME_PAUSED);
        Assert.Equal(1f, Time.timeScale);

        // A key press of Escape opens the quit dialog. (470, 280) cancels it without quitting, and
        // (370, 280) quits.
        Host.KeysDown.Add(KeyCode.Escape);
        Host.Frame(0.1f);
        Assert.True(GameManager.GAME_QUIT);
        Assert.Contains("quit dialog", Host.Drawn);
        ClickGui(470, 280);
        Assert.False(GameManager.GAME_QUIT);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Host.QuitRequested);
        Host.KeysDown.Add(KeyCode.Escape);
        Host.Frame(0.1f);
        ClickGui(370, 280);
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void TheSpeedometerAndEnginePitchFollowTheSpeed()
    {
        var car = PoliceCar();
        // At 20 units a second along z the speedometer value reads 52 and the engine pitch is 2.
        // The dial and its pointer are drawn.
        car.rigidbody.velocity = new Vector3(0f, 0f, 20f);
        Host.Frame(0.1f);
        Assert.Equal(52, car.SpeedValue);
        Assert.Equal(2f, car.audio.pitch);
        Assert.Contains("dial", Host.Drawn);
        Assert.Contains("pointer", Host.Drawn);
    }

    [Fact]
    public void TrafficComesInBatchesAtMostEveryFiftySeconds()
    {
        var car = PoliceCar();
        (car.car1, car.car2, car.car3) = (Road("car1"), Road("car2"), Road("car3"));
        // CreateTraffic is called after each one-second frame until the first car1 clone appears.
        // That first batch has 5 of each of the three templates.
        for (int i = 0; i < 52 && Clones("car1") == 0; i++)
        {
            Host.Frame(1f);
            car.CreateTraffic();
        }
        Assert.Equal(new[] { 5, 5, 5 }, new[] { "car1", "car2", "car3" }.Select(Clones));
        // After 49 s a call makes nothing new; after 51 s it makes a second batch.
        Run(49f, 1f);
        car.CreateTraffic();
        Assert.Equal(5, Clones("car1"));
        Run(2f, 1f);
        car.CreateTraffic();
        Assert.Equal(10, Clones("car1"));
        // The farthest of the ten car1 clones is at 10 × 2038.9, to one decimal place.
        Assert.Equal(10 * 2038.9f, Host.Objects.Where(o => o.name == "car1(Clone)").Max(o => o.transform.position.z), 1);
    }

    static SmallCarControlScript1 ParkingCar()
    {
        var go = new GameObject("Car");
        go.AddComponent<Rigidbody>();
        var car = go.AddComponent<SmallCarControlScript1>();
        var wheels = Wheels();
        (car.WheelFL, car.WheelFR, car.WheelRL, car.WheelRR) = (wheels[0], wheels[1], wheels[2], wheels[3]);
        // The front and back park points sit at z 2 and z -2. Ground places its boxes under them
        // to test the bay.
        car.FrontParkObj = new GameObject("FrontPark").transform;
        car.FrontParkObj.position = new Vector3(0f, 0f, 2f);
        car.BackParkObj = new GameObject("BackPark").transform;
        car.BackParkObj.position = new Vector3(0f, 0f, -2f);
        car.brakeLightleft = Make<Renderer>("BrakeLightLeft").gameObject;
        car.brakeLightRight = Make<Renderer>("BrakeLightRight").gameObject;
        car.style = new GUIStyle();
        car.LevelCompTex = Scenes.Tex("level complete");
        car.GameOverTex = Scenes.Tex("game over");
        Host.Frame(0.1f);
        return car;
    }

    static Collider Ground(float z, string tag = "Untagged")
    {
        // A unit box 1 below the given z. A tag of "parking" marks it as a bay.
        var ground = new GameObject("Ground") { tag = tag }.AddComponent<Collider>();
        ground.transform.position = new Vector3(0f, -1f, z);
        return ground;
    }

    [Fact]
    public void ParkingPedalsDriveBrakeAndSteer()
    {
        Host.Load("Level4");
        var car = ParkingCar();
        // Level 4's first frame draws only textures from this set.
        Assert.Subset(Host.Drawn.ToHashSet(), new[] { "brake", "race", "timer", "Coin", "Heart" }.ToHashSet());
        Assert.Equal("pause", car.PauseTex.name);
        Assert.False(car.brakeLightleft.renderer.enabled);
        // This car's pedals give 50 motor torque and -50 in reverse. Braking gives 200 with zero
        // motor, lights both brake lights, and releasing clears the brake and turns the lights
        // off.
        Hold(720, 80);
        Assert.All(new[] { car.WheelFL, car.WheelFR, car.WheelRL, car.WheelRR }, w => Assert.Equal(50f, w.motorTorque));
        Hold(720, 80, TouchPhase.Ended);
        Assert.Equal(0f, car.WheelRR.motorTorque);
        Hold(740, 260, TouchPhase.Began);
        Hold(720, 80);
        Assert.Equal(-50f, car.WheelFL.motorTorque);
        Hold(600, 80);
        Assert.Equal(0f, car.WheelFR.motorTorque);
        Assert.Equal(200f, car.WheelRL.brakeTorque);
        Assert.Equal(0f, car.WheelRL.motorTorque);
        Assert.True(car.brakeLightleft.renderer.enabled && car.brakeLightRight.renderer.enabled);
        Hold(600, 80, TouchPhase.Ended);
        Assert.Equal(0f, car.WheelRR.brakeTorque);
        Assert.False(car.brakeLightRight.renderer.enabled);
        // The static xAxis of 1 steers the front wheels to 15°.
        SmallCarControlScript1.xAxis = 1f;
        Host.Frame(0.1f);
        SmallCarControlScript1.xAxis = 0f;
        Assert.Equal(15f, car.WheelFR.steerAngle);
        // In the editor, the Vertical axis with Space held brakes at 200 and leaves the motor at
        // 0.
        Host.Platform = RuntimePlatform.WindowsEditor;
        Host.Axes["Vertical"] = 1f;
        Host.KeysHeld.Add(KeyCode.Space);
        Host.Frame(0.1f);
        Assert.Equal(0f, car.WheelFL.motorTorque);
        Assert.Equal(200f, car.WheelRR.brakeTorque);
    }

    [Fact]
    public void EscapeOpensAndClosesTheParkingQuitDialog()
    {
        ParkingCar();
        // Each Escape key press toggles the quit dialog. Opening it freezes time at 0, and closing
        // it puts time back to 1.
        Host.KeysDown.Add(KeyCode.Escape);
        Host.Frame(0.1f);
        Assert.Contains("quit", Host.Drawn);
        Assert.Equal(0f, Time.timeScale);
        Host.KeysDown.Add(KeyCode.Escape);
        Host.Frame(0.1f);
        Assert.DoesNotContain("quit", Host.Drawn);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ParkingOverTheBayCompletesTheLevelOnlyWithBothRaysOnTheBay()
    {
        SmallCarControlScript1.Total_Score = 0;
        // Each tuple is (front ground tag, or null for no front ground, back ground tag). Only
        // "parking" under both points completes. A bay under one point, or none under the front,
        // does not.
        foreach (var (front, back) in new[] { ((string)null, "parking"), ("parking", "Untagged"), ("Untagged", "parking"), ("parking", "parking") })
        {
            Host.Load("Level4");
            ParkingCar();
            if (front != null) Ground(2f, front);
            Ground(-2f, back);
            Host.Frame(0.1f);
            Host.Frame(0.1f);
            Assert.Equal(front == back, Host.Drawn.Contains("level complete"));
        }
        // Only the last case completes, so after it Host.Drawn holds just "level complete" and
        // "1".
        Assert.Equal(new[] { "level complete", "1" }, Host.Drawn);
        // Total_Score is reset before the loop and ends at 100, since only the one case completed.
        Assert.Equal(100, SmallCarControlScript1.Total_Score);
        // Completing level 4 saves Levels as 5. Clicking (430, 240) requests Level5.
        Assert.Equal(5, PlayerPrefs.GetInt("Levels"));
        ClickGui(430, 240);
        Assert.Equal("Level5", Host.LoadRequested);
        Assert.Equal(5, PlayerPrefs.GetInt("Levels"));
        // A larger saved Levels of 9 is left as it is by later frames.
        PlayerPrefs.SetInt("Levels", 9);
        Host.Frame(0.1f);
        Assert.Equal(9, PlayerPrefs.GetInt("Levels"));
    }

    [Fact]
    public void BarriersEndTheParkingRoundByLevel()
    {
        // Each tuple is (level, barrier, hit that ends the round, or 0 if three hits do not).
        // ResetData runs first because GAME_OVER is static and would carry over between cases.
        foreach (var (level, barrier, hitsToEnd) in new[] { (4, "Concrete_Barrier", 1), (5, "Stop_Barrier", 1), (5, "Concrete_Barrier", 3), (4, "Stop_Barrier", 0) })
        {
            Host.Load("Level" + level);
            GameManager.ResetData();
            var car = ParkingCar();
            int ended = 0;
            for (int hit = 1; hit <= 3 && ended == 0; hit++)
            {
                car.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject(barrier)));
                if (GameManager.GAME_OVER) ended = hit;
            }
            Assert.Equal(hitsToEnd, ended);
        }
    }

    [Fact]
    public void ParkingTimeLimitsGrowWithTheLevel()
    {
        // Level 4 allows 40 s, level 5 allows 60 and level 9 allows 80. The last case is level 4,
        // so the run after the loop checks its 40 s limit.
        foreach (var (level, limit) in new[] { (5, "60"), (9, "80"), (4, "40") })
        {
            Host.Load("Level" + level);
            GameManager.ResetData();
            ParkingCar();
            Assert.Contains(limit, Host.Drawn);
        }
        // 0.1 s + 39 s leaves the round on, and one more second ends it with "game over".
        Run(39f, 1f);
        Assert.False(GameManager.GAME_OVER);
        Host.Frame(1f);
        Assert.True(GameManager.GAME_OVER);
        Assert.Contains("game over", Host.Drawn);
    }

    static AI_Script AiCar(out WayPoint first, out WayPoint second)
    {
        var ai = Make<Rigidbody>("AICar").gameObject.AddComponent<AI_Script>();
        (ai.frontLeftWheel, ai.frontRightWheel, ai.backLeftWheel, ai.backRightWheel) =
            (Make<Collider>("FL").transform, Make<Collider>("FR").transform, Make<Collider>("RL").transform, Make<Collider>("RR").transform);
        // Two waypoints linked in a loop: Cube1 at (10, 0, 10) with no rotation, and Cube6 at (20,
        // 0, 40) turned 90° about y. The car starts aiming at Cube1.
        first = Make<WayPoint>("Cube1");
        first.gameObject.AddComponent<Collider>();
        first.transform.position = new Vector3(10f, 0f, 10f);
        second = Make<WayPoint>("Cube6");
        second.gameObject.AddComponent<Collider>();
        second.transform.position = new Vector3(20f, 0f, 40f);
        second.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        (first.next, second.next) = (second, first);
        ai.activeWayPoint2 = first;
        return ai;
    }

    /// <summary>
    /// A collision stay whose contact is the back-left wheel's collider stands for a wheel touching
    /// the road.
    /// </summary>
    static void WheelContact(AI_Script ai) =>
        ai.gameObject.SendMessage("OnCollisionStay", new Collision(new GameObject("Road"), new ContactPoint { thisCollider = ai.backLeftWheel.GetComponent<Collider>() }));

    [Fact]
    public void TheAICarSteersTowardItsWaypointDrivesOnWheelContactAndMovesOnAtIt()
    {
        var ai = AiCar(out var first, out var second);
        Host.Frame(0.1f);
        // Both front wheels steer 25° toward Cube1. There is no speed before any wheel contact.
        Assert.Equal(25f, ai.frontLeftWheel.localEulerAngles.y, 3);
        Assert.Equal(25f, ai.frontRightWheel.localEulerAngles.y, 3);
        Assert.Equal(0f, ai.rigidbody.velocity.z);
        // One contact gives 2.4 along z on that frame. The next frame, without a new contact,
        // keeps 2.4.
        WheelContact(ai);
        Host.Frame(0.1f);
        Assert.Equal(2.4f, ai.rigidbody.velocity.z, 3);
        Host.Frame(0.1f);
        Assert.Equal(2.4f, ai.rigidbody.velocity.z, 3);

        // Entering Cube6's trigger while aiming at Cube1 leaves Cube1 as the target. The car's yaw
        // matches Cube1's 0°.
        ai.gameObject.SendMessage("OnTriggerEnter", second.collider);
        Assert.Same(first, ai.activeWayPoint2);
        Host.Frame(0.1f);
        Assert.Equal(0f, ai.transform.rotation.eulerAngles.y, 3);
        // Entering Cube1 moves the target to Cube6, and the yaw turns to its 90°.
        ai.gameObject.SendMessage("OnTriggerEnter", first.collider);
        Assert.Same(second, ai.activeWayPoint2);
        Host.Frame(0.1f);
        Assert.Equal(90f, ai.transform.rotation.eulerAngles.y, 3);

        var velocity = ai.rigidbody.velocity;
        // With time scale 0, a wheel contact leaves the velocity unchanged.
        Time.timeScale = 0f;
        WheelContact(ai);
        Host.Frame(0.1f);
        Assert.Equal(velocity, ai.rigidbody.velocity);
    }

    [Fact]
    public void TheAICarBrakesByDragAtCube6AndCube10AboveTheirSpeeds()
    {
        var ai = AiCar(out var first, out _);
        // Each tuple is (active waypoint name, speed, wheel contact, drag). Cube6 brakes with drag
        // 10 above 7 and Cube10 with drag 20 above 17. Speeds at those limits, or any case without
        // contact, give drag 0.
        foreach (var (name, speed, contact, drag) in new[]
            { ("Cube6", 8f, true, 10f), ("Cube6", 7f, true, 0f), ("Cube10", 18f, true, 20f), ("Cube10", 17f, true, 0f), ("Cube6", 20f, false, 0f) })
        {
            first.name = name;
            ai.rigidbody.velocity = new Vector3(0f, 0f, speed);
            if (contact) WheelContact(ai);
            Host.Frame(0.1f);
            Assert.Equal(drag, ai.rigidbody.drag);
        }
    }

    [Fact]
    public void AWaypointWithinSixGivesTheNextAsTargetAndAtTheFinishTheAICarKeepsItsTimeAndStops()
    {
        var ai = AiCar(out var first, out var second);
        Run(1f);
        // FinishTime after 1 s records RaceFinishTime as 1 s.
        ai.gameObject.SendMessage("FinishTime");
        Assert.Equal(1f, AI_Script.RaceFinishTime, 3);
        // From (15, 0, 12), Cube1 is √29 ≈ 5.4 away, within 6, so the next waypoint is the target.
        // From (17, 0, 10) it is 7 away, so Cube1 itself is the target.
        Assert.Equal(second.transform.position, first.CalculateTargetPosition(new Vector3(15f, 0f, 12f)));
        Assert.Equal(first.transform.position, first.CalculateTargetPosition(new Vector3(17f, 0f, 10f)));
        ai.rigidbody.velocity = new Vector3(3f, 1f, 3f);
        // stopCar zeroes the velocity and turns gravity off.
        ai.gameObject.SendMessage("stopCar");
        Assert.Equal(Vector3.zero, ai.rigidbody.velocity);
        Assert.False(ai.rigidbody.useGravity);
    }

    [Fact]
    public void EachVehicleSensesObstaclesAheadWithinTenAndAsideWithinSix()
    {
        // The same five obstacle positions are checked on all ten sensor scripts.
        foreach (var type in new[] { typeof(BulldozerOS), typeof(BusOS), typeof(CarLolvoOS), typeof(CarPassiedOS), typeof(CarPoliceOS),
            typeof(CarSUVOS), typeof(RickShawOS), typeof(TechnicalTruckOS), typeof(TractorOS), typeof(VanDeliverOS) })
        {
            Host.Clear();
            var vehicle = Make<Rigidbody>(type.Name).gameObject;
            // The vehicle's own box contains its origin. Collider.Enter gives null for rays
            // starting inside, so the vehicle never senses itself.
            vehicle.AddComponent<Collider>();
            // AddComponent is made generic at run time for each type. dynamic lets one loop call
            // the three sensor methods on all of them.
            dynamic sensors = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(vehicle, null);
            var obstacle = Make<Collider>("Obstacle").transform;
            // The obstacle is a unit box. At z 10 its near face is 9.5, within 10 ahead; at 11.5
            // it is 11, out of reach. Sideways, 6.5 puts the near face at 6 and is sensed on that
            // side, while -7.5 puts it at 7 and is not.
            foreach (var (at, front, right, left) in new[] { (new Vector3(0f, 0f, 10f), true, false, false), (new Vector3(0f, 0f, 11.5f), false, false, false),
                (new Vector3(6.5f, 0f, 0f), false, true, false), (new Vector3(-7.5f, 0f, 0f), false, false, false), (new Vector3(-6.5f, 0f, 0f), false, false, true) })
            {
                obstacle.position = at;
                Assert.Equal((front, right, left), ((bool)sensors.FrontSensor(), (bool)sensors.RightSideSensor(), (bool)sensors.LeftSideSensor()));
            }
        }
    }

    [Fact]
    public void TheWheelMeshSitsOnTheGroundOrHangsAtFullSuspensionSpinsAndLeavesSkidMarks()
    {
        var wheel = Make<WheelCollider>("WheelCollider");
        wheel.transform.position = new Vector3(0f, 1f, 0f);
        (wheel.radius, wheel.suspensionDistance, wheel.rpm) = (0.5f, 0.3f, 100f);
        var mesh = Make<WheelAlignment_Script>("Wheel");
        mesh.CorrespondingCollider = wheel;
        mesh.SlipPrefab = new GameObject("Skid") { active = false };
        // The ground's top face is at y 0.5. The downward hit is 0.5 below the wheel at y 1, so
        // the mesh sits at the hit point plus the 0.5 radius, back at y 1.
        var ground = Make<Collider>("Ground");
        ground.size = new Vector3(10f, 1f, 10f);
        Host.Frame(0.1f);
        Assert.Equal(1f, mesh.transform.position.y, 4);
        // With no ground the mesh hangs the full 0.3 suspension below the wheel, at 0.7. By then
        // the spin from rpm 100 has turned it to 60° about x.
        ground.gameObject.active = false;
        Host.Frame(0.1f);
        Assert.Equal(0.7f, mesh.transform.position.y, 4);
        Assert.Equal(60f, mesh.transform.rotation.eulerAngles.x, 2);

        // A sideways slip of 1.5 leaves no skid mark, while -2.5 places one copy of the inactive
        // SlipPrefab at the ground hit point.
        wheel.groundHit = new WheelHit { point = new Vector3(1f, 0f, 1f), sidewaysSlip = 1.5f };
        Host.Frame(0.1f);
        Assert.Equal(0, Clones("Skid"));
        wheel.groundHit = new WheelHit { point = new Vector3(1f, 0f, 1f), sidewaysSlip = -2.5f };
        Host.Frame(0.1f);
        Assert.Equal(new Vector3(1f, 0f, 1f), Host.Objects.Single(o => o.name == "Skid(Clone)").transform.position);
    }

    [Fact]
    public void TheCameraFollowsXAndYSmoothlyAndKeepsItsZ()
    {
        var target = new GameObject("Bus").transform;
        target.position = new Vector3(10f, 5f, 3f);
        var follow = Make<SmoothFollow2D>("Camera");
        follow.transform.position = new Vector3(0f, 0f, -10f);
        follow.target = target;
        Host.Frame(0.1f);
        var first = follow.transform.position;
        // One 0.1 s frame moves the camera only part of the way toward the target's x 10 and y 5.
        Assert.InRange(first.x, 0.1f, 9f);
        Assert.InRange(first.y, 0.05f, 4.5f);
        Run(3f);
        // After 3 s more it has reached them to one decimal place, and its z of -10 never changes.
        Assert.Equal(10f, follow.transform.position.x, 1);
        Assert.Equal(5f, follow.transform.position.y, 1);
        Assert.Equal(-10f, follow.transform.position.z);
    }

    [Fact]
    public void PropsSpinTwelveDegreesASecondAboutUp()
    {
        var witch = Make<NightWitch>();
        var turn = Make<SimpleTurn>();
        Run(1f);
        // Both props turn 12° about y over one second of frames.
        Assert.Equal(12f, witch.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(12f, turn.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void TrafficCarsMoveForwardEachFrameOrEachCall()
    {
        // Turned 90° about y, the traffic car moves along x. It reaches 3 after 0.6 s of frames,
        // which is 5 units a second.
        var car = Make<TrafficCar>();
        car.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        var scripted = Make<TrafficCarScript>();
        Host.Frame(0.1f);
        Host.Frame(0.5f);
        Assert.Equal(3f, car.transform.position.x, 4);
        // TrafficCarScript does not move on frames. Each call to its update() moves it 0.02 along
        // z.
        Assert.Equal(0f, scripted.transform.position.z);
        scripted.update();
        Assert.Equal(0.02f, scripted.transform.position.z, 5);
    }

    [Fact]
    public void AutoDestroyRemovesTheObjectOnceItsTimeRunsBelowZero()
    {
        var timed = Make<AutoDestroy>();
        // With 0.25 s to live, the object is still there after 0.2 s and gone after 0.3 s.
        timed.time = 0.25f;
        Run(0.2f);
        Assert.True(timed.gameObject);
        Host.Frame(0.1f);
        Assert.False(timed.gameObject);
    }

    [Fact]
    public void OnlyAHitByCarPlaysTheCrashSound()
    {
        var crash = Make<collision>("Fence");
        var sound = crash.gameObject.AddComponent<AudioSource>();
        crash.woodHit = new AudioClip { name = "woodHit" };
        // The sound goes by the other object's name: "Car(Clone)" plays nothing, while "Car" plays
        // woodHit once.
        crash.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Car(Clone)")));
        Assert.Empty(sound.oneShots);
        crash.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Car")));
        Assert.Equal(new[] { crash.woodHit }, sound.oneShots);
    }
}
