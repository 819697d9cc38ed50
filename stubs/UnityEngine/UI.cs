// A stand-in for the Unity engine: UI components with plain state; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string name) => Engine.RequestLoad(name);
    }
}

namespace UnityEngine.UI
{
    /// <summary>value is kept within minValue..maxValue.</summary>
    public class Slider : Behaviour
    {
        float v;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public float value { get => v; set => v = Mathf.Clamp(value, minValue, maxValue); }
    }
}
