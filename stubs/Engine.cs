// Stand-in for Unity (not Unity): rendering, sound and the device are not done here; these hold their values.
namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Canvas : Behaviour { }

    public class SpriteRenderer : Component
    {
        public bool enabled { get; set; } = true;
        public bool flipX { get; set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v;
        /// <summary>
        /// The trigger stays set until it is overwritten, whereas in Unity a trigger resets once a
        /// transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
    }

    /// <summary>Notes what it was told to play; nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float spatialBlend { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never turns false again in this stub, while in Unity it does once a
        /// non-looping clip ends or playback stops.
        /// </summary>
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        /// <summary>For an orthographic camera: (0, 0) at the bottom left of the view, (1, 1) at the top right.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var d = position - transform.position;
            return new Vector3(d.x / (2 * orthographicSize * Screen.width / Screen.height) + 0.5f, d.y / (2 * orthographicSize) + 0.5f, d.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080 here, whereas Unity reports the actual size of the
        /// game window.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public enum TextAnchor { UpperRight }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>Stand-in only: the text of the label drawn this frame, if any.</summary>
        public static string LastLabel { get; internal set; }
        public static void Label(Rect position, string text, GUIStyle style) => LastLabel = text;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent, Type requiredComponent2 = null, Type requiredComponent3 = null) { }
    }
}
