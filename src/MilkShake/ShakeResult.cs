/*
 * Holds one shake's position and rotation offsets. The + operator adds both vectors component by
 * component, so several results can be combined.
 */
using UnityEngine;

namespace MilkShake
{
    public struct ShakeResult
    {
        public Vector3 PositionShake;
        public Vector3 RotationShake;

        public static ShakeResult operator +(ShakeResult a, ShakeResult b) => new ShakeResult()
        {
            PositionShake = a.PositionShake + b.PositionShake,
            RotationShake = a.RotationShake + b.RotationShake
        };
    }
}
