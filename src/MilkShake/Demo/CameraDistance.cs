/*
 * Moves this object along the straight line between two serialized transforms, starting halfway,
 * so a UI control can change the camera distance.
 */
using UnityEngine;

namespace MilkShake.Demo
{
    public class CameraDistance : MonoBehaviour
    {
        [SerializeField] private Transform startPoint;
        [SerializeField] private Transform endPoint;

        void Awake()
        {
            UISetDistance(0.5f);
        }

        public void UISetDistance(float value)
        {
            // A value of 0 gives startPoint and 1 gives endPoint; Vector3.Lerp clamps anything
            // outside that range.
            transform.position = Vector3.Lerp(startPoint.position, endPoint.position, value);
        }

    }
}
