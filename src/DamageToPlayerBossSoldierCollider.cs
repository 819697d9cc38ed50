/*
 * Grows its scale by one unit on every axis each frame, then destroys itself once x reaches 10.
 */
using UnityEngine;

public class DamageToPlayerBossSoldierCollider : MonoBehaviour
{
    void Update()
    {
        if (transform.localScale.x < 10)
        {
            transform.localScale = transform.localScale + new Vector3(1, 1, 1);
        }

        if (transform.localScale.x >= 10)
        {
            Destroy(this.gameObject);
        }

    }
}
