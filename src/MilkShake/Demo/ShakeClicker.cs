/*
 * Starts an idle shake through the linked Shaker when the object wakes, and starts the clicked
 * shake each time the object is clicked.
 */
using UnityEngine;

namespace MilkShake.Demo
{
    public class ShakeClicker : MonoBehaviour
    {
        [SerializeField] private Shaker shakeManager;
        [SerializeField] private ShakeParameters idleShake;
        [SerializeField] private ShakeParameters clickedShake;

        void Awake()
        {
            shakeManager.Shake(idleShake);
        }

        void OnMouseDown()
        {
            // OnMouseDown fires only if this object has a collider the mouse can hit.
            shakeManager.Shake(clickedShake);
        }

    }
}
