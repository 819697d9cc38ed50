/*
 * Stores a shake's settings in serialized private fields, each read and set through a property of
 * IShakeParameters, so ShakeInstance takes values from it just as from a ShakePreset.
 */
using System;
using UnityEngine;

namespace MilkShake
{
    /// <summary>
    /// A shake's values kept inline on a component instead of in a preset asset.
    /// </summary>
    [Serializable]
    public class ShakeParameters : IShakeParameters
    {
        [SerializeField] private ShakeType shakeType;
        [SerializeField] private float strength = 1f;
        [SerializeField] private float roughness = 1f;
        /// <summary>
        /// A fadeIn of 0 makes ShakeInstance jump to full strength on its first update; the default
        /// fadeOut of 1 then fades a OneShot out over one second.
        /// </summary>
        [SerializeField] private float fadeIn;
        [SerializeField] private float fadeOut = 1f;
        [SerializeField] private Vector3 positionInfluence = Vector3.one;
        [SerializeField] private Vector3 rotationInfluence = Vector3.one;

        public ShakeType ShakeType { get => shakeType; set => shakeType = value; }
        public float Strength { get => strength; set => strength = value; }
        public float Roughness { get => roughness; set => roughness = value; }
        public float FadeIn { get => fadeIn; set => fadeIn = value; }
        public float FadeOut { get => fadeOut; set => fadeOut = value; }
        public Vector3 PositionInfluence { get => positionInfluence; set => positionInfluence = value; }
        public Vector3 RotationInfluence { get => rotationInfluence; set => rotationInfluence = value; }
    }
}
