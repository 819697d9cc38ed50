/*
 * Turns this projectile into a single explosion when it first collides with anything tagged
 * Ground, Player or Enemy. It hides its mesh, plays the explosion particles and sound, spawns two
 * damage prefabs under itself, and destroys itself two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MisslesBoss : MonoBehaviour
{
    public ParticleSystem Explosion;
    public GameObject DamageToPlayer;
    public GameObject DamageToPlayerCollider;
    public AudioSource ExplosionAudio;

    bool exploded;

    void Update()
    {

    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Ground" || collision.collider.tag == "Player" || collision.collider.tag == "Enemy")
        {
            // The flag keeps later collisions during the two-second delay from exploding again.
            if (exploded == false)
            {
                exploded = true;
                gameObject.GetComponent<MeshRenderer>().enabled = false;
                Explosion.Play();
                ExplosionAudio.Play();

                // Both damage objects are parented to this object, so the delayed Destroy removes
                // them along with it.
                Instantiate(DamageToPlayer, gameObject.transform);
                Instantiate(DamageToPlayerCollider, gameObject.transform);

                StartCoroutine(DestroyDelay());
            }


        }
    }

    IEnumerator DestroyDelay()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }

}
