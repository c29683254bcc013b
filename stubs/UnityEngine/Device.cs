// Stand-in for the Unity engine's device and player services (UnityEngine): time, input, screen,
// scenes, saved settings, resources and the log, as the host sets them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Space, Escape }

    public enum RuntimePlatform { WindowsEditor, Android }

    public struct Touch
    {
        public TouchPhase phase;
        /// <summary>Screen pixels, y up from the bottom.</summary>
        public Vector2 position;
    }

    public class Input
    {
        public static Touch[] touches => Host.Touches;
        public static int touchCount => Host.Touches.Length;
        public static Vector3 mousePosition => Host.MousePosition;
        public static Vector3 acceleration => Host.Tilt;
        /// <summary>
        /// In this stub only button 0 can ever read as pressed, whereas Unity also reports buttons
        /// 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.MouseDown;
        public static bool GetKey(KeyCode key) => Host.KeysHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Host.KeysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Host.KeysUp.Contains(key);
        public static float GetAxis(string axisName) => Host.Axes.TryGetValue(axisName, out var value) ? value : 0f;
    }

    public class Screen
    {
        public static int width => Host.ScreenWidth;
        public static int height => Host.ScreenHeight;
    }

    public class Application
    {
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; } = "";
        public static RuntimePlatform platform => Host.Platform;

        public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(Host.Scenes, name), name);
        public static void LoadLevel(int index) => LoadLevel(index, index.ToString());

        /// <summary>Asks the host to load the scene after this frame; a scene not in the build loads nothing.</summary>
        static void LoadLevel(int index, string asked)
        {
            if (index < 0 || index >= Host.Scenes.Length)
            {
                Debug.Log("Level '" + asked + "' couldn't be loaded because it is not in the build");
                return;
            }
            Host.LoadRequested = Host.Scenes[index];
        }

        /// <summary>The host has loaded the scene at that index: the level and its clock are the new scene's.</summary>
        internal static void Loaded(int index)
        {
            loadedLevel = index;
            loadedLevelName = Host.Scenes[index];
            Time.timeSinceLevelLoad = 0f;
        }

        /// <summary>
        /// In this stub Quit only sets Host.QuitRequested and the program runs on, unlike Unity,
        /// which closes the player.
        /// </summary>
        public static void Quit() => Host.QuitRequested = true;
    }

    /// <summary>Saved settings, kept in memory.</summary>
    public class PlayerPrefs
    {
        /// <summary>
        /// In this stub values last only as long as the process, unlike Unity, which saves them on
        /// the device between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    /// <summary>Loads from the Resources folder beside the assemblies: a blank object named after the file.</summary>
    public class Resources
    {
        public static Object Load(string path) => Load(path, null);

        public static Object Load(string path, Type systemTypeInstance)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            var type = systemTypeInstance ?? (Path.GetExtension(file) == ".prefab" ? typeof(GameObject) : typeof(Texture2D));
            var asset = type == typeof(GameObject) ? new GameObject(null, false) : (Object)Activator.CreateInstance(type, true);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Both DrawLine overloads draw nothing in this stub, whereas Unity draws the line in the
        /// editor's scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawIcon(Vector3 center, string name) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public class ExecuteInEditMode : Attribute { }

    public class HideInInspector : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public enum DepthTextureMode { None }

    public enum RenderingPath { UsePlayerSettings }
}
