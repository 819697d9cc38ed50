/*
 * Latches Close true when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class TriggerCheck : MonoBehaviour
{
    public bool Close = false;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Close = true;
        }
    }
}
