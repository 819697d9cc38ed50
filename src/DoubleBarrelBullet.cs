/*
 * Shotgun pellet that gets a random sideways and vertical push plus a main push of 5000 along its
 * negative forward axis, detaches from its spawner, and removes itself after 3 s or 1 s after
 * first touching an enemy or the ground.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoubleBarrelBullet : MonoBehaviour
{
    private Rigidbody Rb;
    private float randomx;
    private float randomy;
    private bool Damaged = false;
    public AudioSource Hurt;
    void Start()
    {
        Rb = gameObject.GetComponent<Rigidbody>();
        // Integer Random.Range gives spread from -1500 to 1499 sideways and -400 to 399
        // vertically, across the pellet's aim.
        randomx = Random.Range(-1500, 1500);
        randomy = Random.Range(-400, 400);
        Rb.AddForce(transform.right * randomx + transform.up * randomy);
        gameObject.transform.parent = null;
        Rb.AddForce(transform.forward * -5000);
        StartCoroutine(DestroyDelay());
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Enemy" || other.tag == "Ground")
        {
            // Only the first impact schedules the 1 s removal. The 3 s timer keeps running, and
            // whichever finishes first destroys the pellet.
            if(Damaged == false)
            {
                Damaged = true;
                StartCoroutine(ImpactDestroyDelay());
            }    
        }
    }
    IEnumerator DestroyDelay()
    {
        yield return new WaitForSeconds(3f);
        Destroy(this.gameObject);
    }
    IEnumerator ImpactDestroyDelay()
    {
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);
    }
}
