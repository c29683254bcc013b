// Stand-in for the Unity engine's player loop: what the host (the example or a test) drives in
// place of the engine. It holds the scene's objects and the device's input, and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, float due)> routines = new List<(MonoBehaviour, IEnumerator, int, float)>();
        static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        /// <summary>The build's scene names, in order.</summary>
        public static string[] Scenes = new string[0];
        /// <summary>The scene that Application.LoadLevel asked for; the host builds it and clears this.</summary>
        public static string LoadRequested;
        public static bool QuitRequested;
        /// <summary>What GUI.DrawTexture and GUI.Label drew in the last frame: texture names and label texts.</summary>
        public static readonly List<string> Drawn = new List<string>();

        public static int ScreenWidth = 800, ScreenHeight = 480;
        public static RuntimePlatform Platform = RuntimePlatform.Android;
        public static Touch[] Touches = new Touch[0];
        public static Vector3 MousePosition;
        public static bool MouseDown;
        public static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>(), KeysDown = new HashSet<KeyCode>(), KeysUp = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static Vector3 Tilt;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>A touch in this phase at that screen point (y up from the bottom), for the next frame.</summary>
        public static void Touch(TouchPhase phase, float x, float y) =>
            Touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };

        /// <summary>A press of mouse button 0 at that screen point, for the next frame.</summary>
        public static void Click(float x, float y)
        {
            MousePosition = new Vector3(x, y, 0f);
            MouseDown = true;
        }

        /// <summary>Clears the scene and sets that scene of the build as the loaded one; the host then builds it.</summary>
        public static void Load(string scene)
        {
            Clear();
            Application.Loaded(Array.IndexOf(Scenes, scene));
        }

        /// <summary>Removes every object, invoke and coroutine; timeScale goes back to 1. PlayerPrefs stay.</summary>
        public static void Clear()
        {
            foreach (var o in objects.ToArray()) Remove(o);
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            Drawn.Clear();
            Time.timeScale = 1f;
            LoadRequested = null;
            EndInput();
        }

        /// <summary>Runs one frame of that many real seconds.</summary>
        public static void Frame(float seconds)
        {
            Time.Advance(seconds);
            frame++;
            Drawn.Clear();
            foreach (var b in Scripts())
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            if (Time.deltaTime > 0f) Each("FixedUpdate"); // a stopped game (timeScale 0) runs no fixed step
            Each("Update");
            foreach (var call in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (call.owner) Send(call.owner, call.method);
            }
            foreach (var r in routines.ToList())
            {
                if (!r.owner || !r.owner.active) routines.Remove(r);
                else if (r.frame < frame && r.due <= Time.time)
                {
                    routines.Remove(r);
                    Step(r.owner, r.routine);
                }
            }
            Each("OnGUI");
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                Remove(d.target);
            }
            EndInput();
        }

        static void EndInput()
        {
            Touches = new Touch[0];
            MouseDown = false;
            KeysDown.Clear();
            KeysUp.Clear();
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Runs(MonoBehaviour b) => b && b.enabled && b.active;

        static void Each(string message)
        {
            foreach (var b in Scripts())
                if (b.started && Runs(b)) Send(b, message);
        }

        /// <summary>Calls a script's method of that name, public or not, passing the value when it takes one.</summary>
        internal static bool Send(Component component, string name, object value = null)
        {
            if (!(component is MonoBehaviour script)) return false;
            var key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            if (method == null) return false;
            var args = method.GetParameters().Length == 1 ? new[] { value } : null;
            if (method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                StartCoroutine(script, routine);
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Step(owner, routine);
            return new Coroutine();
        }

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        /// <summary>Runs the coroutine to its next yield: null waits a frame, WaitForSeconds that many scaled seconds.</summary>
        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, frame, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f)));
        }

        internal static void Destroy(Object target, float seconds) => destroys.Add((target, Time.time + seconds));

        static void Remove(Object target)
        {
            if (!target) return;
            target.destroyed = true;
            if (target is GameObject go)
            {
                objects.Remove(go);
                go.active = false;
                foreach (var c in go.components) c.destroyed = true;
            }
            else if (target is Component c) c.gameObject.components.Remove(c);
        }

        /// <summary>A copy of the object, or of a component's object, with copies of its components, in the scene.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return original.Copy();
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
            clone.transform.position = position ?? source.transform.position;
            clone.transform.rotation = rotation ?? source.transform.rotation;
            Object result = original is GameObject ? clone : clone.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.Copy();
                copy.started = false;
                clone.Attach(copy);
                if (c == original) result = copy;
            }
            return result;
        }
    }
}
