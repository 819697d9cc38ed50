using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Minigun round fired along the camera's facing. It destroys itself 0.5 s after its first hit, or
/// after 4 s if it hits nothing.
/// </summary>
public class MiniGunBullet : MonoBehaviour
{
    public Rigidbody RB;
    GameObject Target;

    public Vector3 DesiredBulletPos;
    public ParticleSystem DesParticles;
    public ParticleSystem Blood;
    public MeshRenderer Mesh;

    int randomx;
    int randomy;

    public AudioSource Hurt;

    // Start is called before the first frame update
    void Start()
    {
        Target = GameObject.FindGameObjectWithTag("Camera");

        DesiredBulletPos.x = Target.transform.rotation.x;
        DesiredBulletPos.y = Target.transform.rotation.y;
        DesiredBulletPos.z = Target.transform.rotation.z;


        // Unparenting stops the bullet from following the gun after it is fired.
        gameObject.transform.parent = null;

        RB.AddForce(Target.transform.forward * 15000);

        // Integer Random.Range excludes the upper bound, so each spread force is between -300 and
        // 299.
        randomx = Random.Range(-300, 300);
        randomy = Random.Range(-300, 300);

        // The spread pushes across the camera's aim, sideways and up or down.
        RB.AddForce(Target.transform.right * randomx + Target.transform.up * randomy);

        StartCoroutine(BulletDestroy());
    }

    public bool ParticleEffectCheck = true;
    public bool particleEffectCheck2 = true;

    private void OnCollisionEnter(Collision collision)
    {
        Mesh.enabled = false;
        // The effects are detached so they stay in place after the mesh is hidden, until the
        // delayed destroy removes them.
        DesParticles.transform.parent = null;
        Blood.transform.parent = null;

        // Hits tagged "Enemy" or "Player" play the hurt sound instead of the impact particles. The
        // flags stop later collisions from replaying either effect.
        if ((collision.collider.tag == "Enemy" || collision.collider.tag == "Player") && particleEffectCheck2 == true)
        {
            ParticleEffectCheck = false;
            Hurt.Play();
            particleEffectCheck2 = false;
        }

        else if (ParticleEffectCheck == true)
        {
            DesParticles.Play();
            ParticleEffectCheck = false;
        }
        StartCoroutine(BulletDestroyImpact());
    }

    IEnumerator BulletDestroyImpact()
    {
        yield return new WaitForSeconds(0.5f);

        Destroy(DesParticles.gameObject);
        Destroy(Blood.gameObject);
        Destroy(gameObject);
    }

    IEnumerator BulletDestroy()
    {
        yield return new WaitForSeconds(4f);

        Destroy(DesParticles.gameObject);
        Destroy(Blood.gameObject);
        Destroy(gameObject);
    }
}
