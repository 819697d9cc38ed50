/*
 * Moves one unit along its forward axis per frame while counter runs 0 through 25, which is 26
 * units in total, then destroys itself.
 */
using UnityEngine;

public class ElectricityGunBullet : MonoBehaviour
{
    private int counter;
    private bool Damaged = false;
  
    void Update()
    {   
        if (counter <= 25)
        {
            transform.position += transform.forward * 1;
            counter++;
        }
        else if (counter >= 25)
        {
            Destroy(this.gameObject);
        }
    }
}
