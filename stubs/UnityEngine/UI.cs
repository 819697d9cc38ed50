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
    public class RawImage : Behaviour { }

    public class Image : Behaviour
    {
        float fadeFrom, fadeTo, fadeTime, fadeElapsed;
        bool fading, fadeUnscaled;
        public Color color { get; set; } = Color.white;

        /// <summary>Moves the colour's alpha toward alpha over duration seconds.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fadeFrom = color.a; fadeTo = alpha; fadeTime = duration; fadeElapsed = 0; fading = true; fadeUnscaled = ignoreTimeScale;
        }

        internal override void Tick(float dt)
        {
            if (!fading) return;
            fadeElapsed += fadeUnscaled ? Time.unscaledDeltaTime : dt;
            var c = color;
            c.a = fadeTime <= 0 ? fadeTo : Mathf.Lerp(fadeFrom, fadeTo, fadeElapsed / fadeTime);
            color = c;
            fading = fadeElapsed < fadeTime;
        }
    }

    /// <summary>value is kept within minValue..maxValue.</summary>
    public class Slider : Behaviour
    {
        float v;
        public float minValue { get; set; }
        float max = 1f;
        public float maxValue { get => max; set { max = value; v = Mathf.Clamp(v, minValue, max); } }
        public float value { get => v; set => v = Mathf.Clamp(value, minValue, maxValue); }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}
