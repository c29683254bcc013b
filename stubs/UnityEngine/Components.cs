// Stand-in for the Unity engine's GUI, sound, animation and rendering (UnityEngine): nothing is
// drawn or heard; what the scripts set is kept, and what GUI draws goes to Host.Drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        internal Texture2D() { }

        public Texture2D(int width, int height) { }
    }

    public class GUISkin : Object { }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();

        public static GUIStyle none => new GUIStyle();
    }

    /// <summary>Immediate-mode GUI: rects in pixels, y down from the top of the screen.</summary>
    public class GUI
    {
        public static GUISkin skin { get; set; }
        public static Matrix4x4 matrix { get; set; }

        public static void DrawTexture(Rect position, Texture image) => Host.Drawn.Add(image ? image.name : "(no texture)");
        public static void Label(Rect position, string text, GUIStyle style) => Host.Drawn.Add(text);

        /// <summary>True when this frame's click falls in the rect.</summary>
        public static bool Button(Rect position, Texture image) =>
            Host.MouseDown && position.Contains(new Vector2(Host.MousePosition.x, Screen.height - Host.MousePosition.y));

        public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, image);
        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, (Texture)null);
        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
    }

    public class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
    }

    /// <summary>A screen image: at transform.position in screen fractions, offset and sized by pixelInset.</summary>
    public class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }

        public bool HitTest(Vector3 screenPosition)
        {
            var at = transform.position;
            return new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height)
                .Contains(screenPosition);
        }
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>The clips that PlayOneShot played, in order.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
    }

    public class AudioListener
    {
        public static bool pause { get; set; }
    }

    /// <summary>Plays from the start, as an animation set to play automatically does.</summary>
    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; } = true;

        public void Stop() => isPlaying = false;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Camera : Behaviour { }
}
