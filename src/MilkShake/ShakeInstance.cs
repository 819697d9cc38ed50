using UnityEngine;

namespace MilkShake
{
    /// <summary>
    /// One running shake. It fades in, then a OneShot fades straight out while a Sustained shake
    /// holds until Stop; once faded out it is Stopped. Each frame it gives smooth noise of the
    /// parameters' Strength, at Roughness's pace, scaled by the position and rotation influences.
    /// </summary>
    public class ShakeInstance
    {
        private readonly IShakeParameters parameters;
        private readonly float strengthScale;
        private readonly float seed;
        private float noiseTime;
        private float envelope;
        private float fadeOutTime;
        private int lastFrame = -1;
        private ShakeResult lastResult;

        public ShakeState State { get; private set; }

        public ShakeInstance(IShakeParameters parameters, float strengthScale = 1f)
        {
            this.parameters = parameters;
            this.strengthScale = strengthScale;
            seed = Random.Range(0f, 1000f);
            fadeOutTime = parameters.FadeOut;
            State = ShakeState.FadingIn;
        }

        /// <summary>
        /// Fades the shake out over fadeOutTime seconds from where it stands now.
        /// </summary>
        public void Stop(float fadeOutTime)
        {
            if (State == ShakeState.Stopped) return;
            this.fadeOutTime = fadeOutTime;
            State = ShakeState.FadingOut;
        }

        /// <summary>
        /// Advances the shake by one frame; Shakers that share this instance get the same result
        /// within a frame.
        /// </summary>
        public ShakeResult UpdateShake(float deltaTime)
        {
            if (lastFrame == Time.frameCount) return lastResult;
            lastFrame = Time.frameCount;

            if (State == ShakeState.FadingIn)
            {
                envelope = parameters.FadeIn > 0f ? envelope + deltaTime / parameters.FadeIn : 1f;
                if (envelope >= 1f)
                {
                    envelope = 1f;
                    State = parameters.ShakeType == ShakeType.OneShot ? ShakeState.FadingOut : ShakeState.Sustained;
                }
            }
            else if (State == ShakeState.FadingOut)
            {
                envelope = fadeOutTime > 0f ? envelope - deltaTime / fadeOutTime : 0f;
                if (envelope <= 0f)
                {
                    envelope = 0f;
                    State = ShakeState.Stopped;
                }
            }

            noiseTime += deltaTime * parameters.Roughness;
            float amount = parameters.Strength * strengthScale * envelope;
            lastResult = new ShakeResult
            {
                PositionShake = Vector3.Scale(Noise(0f), parameters.PositionInfluence) * amount,
                RotationShake = Vector3.Scale(Noise(50f), parameters.RotationInfluence) * amount
            };
            return lastResult;
        }

        /// <summary>
        /// Three smooth noise values in -1..1, one an axis.
        /// </summary>
        private Vector3 Noise(float offset)
        {
            return new Vector3(
                Mathf.PerlinNoise(seed + offset, noiseTime) * 2f - 1f,
                Mathf.PerlinNoise(seed + offset + 10f, noiseTime) * 2f - 1f,
                Mathf.PerlinNoise(seed + offset + 20f, noiseTime) * 2f - 1f);
        }
    }
}
