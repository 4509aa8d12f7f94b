// Stand-in for Unity's packages (not Unity's): UI, TextMeshPro, scene management, Timeline, URP 2D lights and Cinemachine.
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void RemoveAllListeners() => listeners = null;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Slider : Behaviour
    {
        public float maxValue { get; set; } = 1;
        /// <summary>
        /// The value is not clamped in this stub, whereas Unity's Slider clamps it between minValue
        /// and maxValue.
        /// </summary>
        public float value { get; set; }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text { get; set; }
    }

    public class TextMeshProUGUI : TMP_Text { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>Scenes are not shipped: loading one records its index and says so.</summary>
    public static class SceneManager
    {
        internal static int active = -1;
        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            active = sceneBuildIndex;
            Console.WriteLine($"Scene {sceneBuildIndex} loaded");
        }
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }

    public class PlayableDirector : Behaviour
    {
        /// <summary>Set by the host, as the timeline asset would.</summary>
        public double duration { get; set; }
        public double time { get; set; }
        public PlayState state { get; private set; }
        public event Action<PlayableDirector> stopped;

        public void Play() => state = PlayState.Playing;

        public void Stop()
        {
            time = 0;
            state = PlayState.Paused;
            stopped?.Invoke(this);
        }

        internal void Advance(float dt)
        {
            if (state == PlayState.Playing && (time += dt) >= duration) Stop();
        }
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public enum LightType { Parametric, Freeform, Sprite, Point, Global }
        public LightType lightType { get; set; } = LightType.Point;
    }
}

namespace Cinemachine
{
    public struct LensSettings
    {
        public bool Orthographic;
        public float OrthographicSize;
    }

    public class CinemachineComponentBase : MonoBehaviour { }

    public class CinemachineBasicMultiChannelPerlin : CinemachineComponentBase
    {
        public float m_AmplitudeGain, m_FrequencyGain;
    }

    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public LensSettings m_Lens;
        readonly List<CinemachineComponentBase> pipeline = new List<CinemachineComponentBase>();

        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase => pipeline.OfType<T>().FirstOrDefault();

        public T AddCinemachineComponent<T>() where T : CinemachineComponentBase, new()
        {
            // This stub appends, whereas Unity's AddCinemachineComponent first removes any
            // component at the same pipeline stage. Repeated calls here therefore keep the older
            // one, and GetCinemachineComponent returns it.
            var c = new T();
            pipeline.Add(c);
            return c;
        }
    }

    public class CinemachineBrain : MonoBehaviour
    {
        public Camera OutputCamera => GetComponent<Camera>();
    }
}
