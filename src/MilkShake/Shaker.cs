using System.Collections.Generic;
using UnityEngine;

namespace MilkShake
{
    /// <summary>
    /// Put on a camera: plays shakes as an offset of its transform. The offset is worked out
    /// anew each frame from where the transform rests, so it never builds up.
    /// </summary>
    public class Shaker : MonoBehaviour
    {
        private static readonly List<Shaker> GlobalShakers = new List<Shaker>();

        private readonly List<ShakeInstance> activeShakes = new List<ShakeInstance>();
        private Vector3 restPosition, shakenPosition;
        private Quaternion restRotation, shakenRotation;

        private void Awake()
        {
            GlobalShakers.Add(this);
            restPosition = shakenPosition = transform.localPosition;
            restRotation = shakenRotation = transform.localRotation;
        }

        /// <summary>
        /// Plays one instance on every active Shaker and returns it.
        /// </summary>
        public static ShakeInstance ShakeAll(IShakeParameters shakeData)
        {
            var instance = new ShakeInstance(shakeData);
            foreach (Shaker shaker in ActiveShakers()) shaker.activeShakes.Add(instance);
            return instance;
        }

        /// <summary>
        /// Gives every active Shaker an instance of its own.
        /// </summary>
        public static List<ShakeInstance> ShakeAllSeparate(IShakeParameters shakeData)
        {
            var instances = new List<ShakeInstance>();
            foreach (Shaker shaker in ActiveShakers()) instances.Add(shaker.Shake(shakeData));
            return instances;
        }

        /// <summary>
        /// Shakes each active Shaker within maxDistance of point, weaker the farther it is.
        /// </summary>
        public static List<ShakeInstance> ShakeAllFromPoint(Vector3 point, float maxDistance, IShakeParameters shakeData)
        {
            var instances = new List<ShakeInstance>();
            foreach (Shaker shaker in ActiveShakers())
            {
                float distance = Vector3.Distance(point, shaker.transform.position);
                if (distance >= maxDistance) continue;
                var instance = new ShakeInstance(shakeData, 1f - distance / maxDistance);
                shaker.activeShakes.Add(instance);
                instances.Add(instance);
            }
            return instances;
        }

        /// <summary>
        /// Plays a shake on this Shaker only.
        /// </summary>
        public ShakeInstance Shake(IShakeParameters shakeData)
        {
            var instance = new ShakeInstance(shakeData);
            activeShakes.Add(instance);
            return instance;
        }

        private static List<Shaker> ActiveShakers()
        {
            GlobalShakers.RemoveAll(s => s == null);
            return GlobalShakers.FindAll(s => s.isActiveAndEnabled);
        }

        private void LateUpdate()
        {
            // Another script that moved or turned the transform since the last shake sets a new rest pose.
            if (transform.localPosition != shakenPosition) restPosition = transform.localPosition;
            if (transform.localRotation != shakenRotation) restRotation = transform.localRotation;

            ShakeResult sum = new ShakeResult();
            for (int i = activeShakes.Count - 1; i >= 0; i--)
            {
                sum += activeShakes[i].UpdateShake(Time.deltaTime);
                if (activeShakes[i].State == ShakeState.Stopped) activeShakes.RemoveAt(i);
            }

            transform.localPosition = shakenPosition = restPosition + sum.PositionShake;
            transform.localRotation = shakenRotation = restRotation * Quaternion.Euler(sum.RotationShake);
        }
    }
}
