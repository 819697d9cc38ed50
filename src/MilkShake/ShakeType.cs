/*
 * The two kinds of shake, selected through IShakeParameters.ShakeType.
 */
using UnityEngine;

namespace MilkShake
{
    public enum ShakeType
    {
        OneShot,
        Sustained
    }
}
