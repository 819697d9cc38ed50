using UnityEngine;

namespace MilkShake
{
    /// <summary>
    /// Phases of a shake's lifetime; Stopped marks one as finished.
    /// </summary>
    public enum ShakeState
    {
        FadingIn,
        Sustained,
        FadingOut,
        Stopped //done, can be recycled
    }
}
