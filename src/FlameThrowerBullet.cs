/*
 * Moves the object one unit along its forward axis each frame for 16 frames, then destroys it on
 * the next frame.
 */
using UnityEngine;

public class FlameThrowerBullet : MonoBehaviour
{
    private int counter = 0;
    private bool Damaged = false;
    void Update()
    {      
        if(counter <= 15)
        {
            transform.position += transform.forward * 1;
            counter++;
        }
        else
        {
            if(counter >= 15)
            {
                Destroy(gameObject);
            }
        }
    }     
}
