// The example: plays the engine's part for the city game. It builds the objects that each scene
// would hold, with the game's scripts on them and their fields set, feeds touches and time, and
// prints what happens, from the splash screen to a won mission and back to level selection.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Game time per frame that Main feeds the host: each Host.Frame is 0.1 s before timeScale, and
    /// Run and the checkpoint loop both count time in these steps.
    /// </summary>
    const float Step = 0.1f;

    /// <summary>
    /// Each scene's objects are built only after its Host.Load or Next, because loading clears
    /// every object, invoke and coroutine. Objects built earlier would be removed with the old
    /// scene.
    /// </summary>
    static void Main()
    {
        Host.Scenes = new[] { "Splash", "MainMenu", "LevelSelection", "TheCity" };
        Host.Load("Splash");
        Say("scene " + Application.loadedLevelName);
        var splash = new GameObject("Splash").AddComponent<splash>();
        splash.splashTexture = Scenes.Tex("splash");
        splash.loadingTexture = Scenes.Tex("loading");
        // This first frame starts the splash script and runs its OnGUI. Host.Drawn is read
        // straight after, because the next frame clears it.
        Host.Frame(Step);
        Say("drew " + string.Join(", ", Host.Drawn));
        Host.Frame(Step);
        // Next needs a scene to have been asked for in the frames before it. With none, Host.Load
        // would look up a name that is not in Host.Scenes.
        Next();

        // MainMenu has no script in the files: its play button goes on to level selection.
        Application.LoadLevel("LevelSelection");
        Next();
        // SelectLevel's fields are all set before the next frame, which is when Host first calls
        // its Start.
        var select = Scenes.BuildLevelSelection();
        Host.Frame(Step);
        Say("levels open: " + Scenes.Open(select));
        // Level 1's button was built inactive, since only index 0 starts active, so this touch
        // tries a locked level. The line after reads the saved level and the scene.
        Touch(select.levels[1]);
        Say("touched level 1 (locked): saved level " + PlayerPrefs.GetInt("level") + ", still in " + Application.loadedLevelName);
        Touch(select.levels[0]);
        Say("touched level 0: saved level " + PlayerPrefs.GetInt("level"));
        Next();

        // The out values are the pieces Main drives by hand: the bus collider sent to the
        // triggers, the two checkpoints, the win screen whose next button is touched, and the
        // LeadBolt stub whose count is read.
        var city = Scenes.BuildCity(out var bus, out var checkpoints, out var win, out var leadBolt);
        // 5.5 s is 55 frames of 0.1 s, after which the tap prompt and the timer text are read.
        Run(5.5f);
        Say("instructions over, tap prompt " + (city.tap.active ? "shown" : "hidden") + ", " + city.timer.text);
        // (400, 240) is the middle of the 800 by 480 screen, inside the tap button at 0.5, 0.5.
        // MouseDown lasts only the next frame, because each frame ends by clearing input.
        Host.Click(400, 240);
        Run(1f);
        Say("tapped: the clock runs, " + city.timer.text);
        // Checkpoints are driven in order. The inner loop stays on one until it tests false, as a
        // destroyed object does, so a checkpoint that is never destroyed keeps Main in that loop.
        foreach (var checkpoint in checkpoints)
        {
            float stayed = 0f;
            int reached = 0;
            checkpoint.SendMessage("OnTriggerEnter", bus);
            while (checkpoint)
            {
                checkpoint.SendMessage("OnTriggerStay", bus);
                // This is read before the frame on each pass, so after the loop it holds the count
                // seen at the last stay message.
                reached = CityGameManager.checkPoint;
                Host.Frame(Step);
                // Stayed counts the frames run: 25 passes give 2.5 s.
                stayed += Step;
            }
            Say($"bus stayed {stayed:F1} s in {checkpoint.name}: checkpoints {reached}, {city.timer.text}");
        }
        // Two more frames let the game answer the last checkpoint before the win screen and the ad
        // counts are read.
        Run(2 * Step);
        Say("mission won: " + (city.taskComp.active ? "taskComp shown" : "no taskComp") + ", MissionClear " + PlayerPrefs.GetInt("MissionClear")
            + ", LeadBolt ads shown " + leadBolt.adsShown + ", Heyzap interstitials shown " + HZInterstitialAd.shown);
        Touch(win.next);
        Next();
        // Next cleared the old selection objects, so a fresh SelectLevel is built to read which
        // levels are open after the win.
        select = Scenes.BuildLevelSelection();
        Host.Frame(Step);
        Say("levels open: " + Scenes.Open(select));
    }

    /// <summary>
    /// The "* " prefix tells these lines apart from the Debug.Log lines that the stubs write to the
    /// same console.
    /// </summary>
    static void Say(string line) => Console.WriteLine("* " + line);

    static void Run(float seconds)
    {
        // The half-step margin absorbs float drift. For 5.5 s, t runs 0, 0.1, … about 5.4, all
        // below 5.45, so 55 frames run. A test of t < 5.5 could run a 56th frame if t landed just
        // under 5.5.
        for (float t = 0f; t < seconds - Step / 2; t += Step) Host.Frame(Step);
    }

    /// <summary>Loads the scene that the last one asked for, and says which is loaded now.</summary>
    static void Next()
    {
        // Host.Load clears the scene, so the caller builds the new scene's objects after this
        // returns.
        Host.Load(Host.LoadRequested);
        Say("scene " + Application.loadedLevelName);
    }

    /// <summary>A finger down on the button for a frame, then lifted there for another.</summary>
    static void Touch(GUITexture button)
    {
        // Button positions are screen fractions. Scaled by the screen size, they give pixels with
        // y up, as Host.Touch takes them: level 0 at (0.1, 0.6) becomes (80, 288).
        var at = button.transform.position;
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended })
        {
            Host.Touch(phase, at.x * Screen.width, at.y * Screen.height);
            // Each phase gets its own frame, since a frame ends by clearing Host.Touches.
            Host.Frame(Step);
        }
    }
}

/// <summary>The objects that the game's scenes hold, with the game's scripts on them and their fields set.</summary>
public static class Scenes
{
    /// <summary>
    /// GUI.DrawTexture records this name in Host.Drawn, so drawn textures are told apart by it.
    /// </summary>
    public static Texture2D Tex(string name) => new Texture2D(1, 1) { name = name };

    public static GUITexture Button(string name, float x, float y, bool active = true)
    {
        var go = new GameObject(name) { active = active };
        go.transform.position = new Vector3(x, y, 0f);
        var button = go.AddComponent<GUITexture>();
        // The inset centres an 80 px square on the button's point. At (0.5, 0.5) on 800 by 480, it
        // covers x 360 to 440 and y 200 to 280.
        button.pixelInset = new Rect(-40, -40, 80, 80);
        button.texture = Tex(name);
        return button;
    }

    /// <summary>
    /// A level counts as open when its button is active and its lock object is not. The result is
    /// the indices joined by commas, such as "0".
    /// </summary>
    public static string Open(SelectLevel select) =>
        string.Join(", ", Enumerable.Range(0, 5).Where(i => select.levels[i].active && !select.lockedImg[i].active));

    public static SelectLevel BuildLevelSelection()
    {
        var go = new GameObject("LevelSelection");
        go.AddComponent<AudioSource>();
        var select = go.AddComponent<SelectLevel>();
        select.back = Button("back", 0.1f, 0.1f);
        select.laoding = Button("loading", 0.5f, 0.5f);
        select.backSecelctor = new[] { Tex("back"), Tex("back pressed") };
        // Only level 0's button starts active. The levels, lockedImg, normalTexutre and
        // levelSecelctor arrays are all indexed by level and five long, matching Open's range.
        select.levels = Enumerable.Range(0, 5).Select(i => Button("level" + i, 0.1f + 0.2f * i, 0.6f, i == 0)).ToArray();
        select.lockedImg = Enumerable.Range(0, 5).Select(i => new GameObject("lock" + i)).ToArray();
        select.normalTexutre = Enumerable.Range(0, 5).Select(i => Tex("level" + i)).ToArray();
        select.levelSecelctor = Enumerable.Range(0, 5).Select(i => Tex("level" + i + " pressed")).ToArray();
        return select;
    }

    public static CityGameManager BuildCity(out Collider bus, out GameObject[] checkpoints, out Win1 win, out LeadBoltAd leadBolt)
    {
        var city = new GameObject("GameManager").AddComponent<CityGameManager>();
        city.missions = Enumerable.Range(0, 5).Select(i => new GameObject("Mission" + i)).ToArray();
        city.Inst = Enumerable.Range(0, 5).Select(i => new GameObject("Instruction" + i).AddComponent<GUIText>()).ToArray();
        city.timer = new GameObject("Timer").AddComponent<GUIText>();
        city.tap = Button("tap", 0.5f, 0.5f);
        // The assignment inside the call both sets city.taskComp and gives that object the win
        // screen. taskFail gets the game-over screen the same way.
        win = AddWin(city.taskComp = new GameObject("taskComp"));
        AddGameOver(city.taskFail = new GameObject("taskFail"));
        var busObject = new GameObject("Bus") { tag = "Bus" };
        bus = busObject.AddComponent<Collider>();
        checkpoints = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            checkpoints[i] = new GameObject("checkpoint " + (i + 1));
            checkpoints[i].AddComponent<Collider>();
            var trigger = checkpoints[i].AddComponent<Trigger>();
            trigger.child = new GameObject("arrow " + (i + 1));
            trigger.child.AddComponent<Animation>();
        }
        leadBolt = new GameObject("LeadBoltAd").AddComponent<LeadBoltAd>();
        return city;
    }

    /// <summary>The win screen: music, replay and next.</summary>
    public static Win1 AddWin(GameObject screen)
    {
        screen.AddComponent<AudioSource>();
        var win = screen.AddComponent<Win1>();
        win.rePlay = Button("replay", 0.4f, 0.3f);
        win.next = Button("next", 0.6f, 0.3f);
        // Each selector array holds the normal texture at index 0 and the pressed one at index 1.
        win.rePlaySelectors = new[] { Tex("replay"), Tex("replay pressed") };
        win.nextSelectors = new[] { Tex("next"), Tex("next pressed") };
        return win;
    }

    /// <summary>The game-over screen: music, replay and quit.</summary>
    public static GameOver AddGameOver(GameObject screen)
    {
        screen.AddComponent<AudioSource>();
        var fail = screen.AddComponent<GameOver>();
        fail.rePlay = Button("replay", 0.4f, 0.3f);
        fail.quit = Button("quit", 0.6f, 0.3f);
        fail.rePlaySelectors = new[] { Tex("replay"), Tex("replay pressed") };
        fail.quitSelectors = new[] { Tex("quit"), Tex("quit pressed") };
        return fail;
    }
}
