using UnityEngine;
using System.Collections;

/// <summary>
/// Player projectile. It is pushed forward along the camera with random sideways spread, plays a
/// hit sound or impact particles on its first contact, and cleans itself up.
/// </summary>
public class Bullet : MonoBehaviour
{
    public Rigidbody RB;
    GameObject Target;//location of aim
    public Vector3 DesiredBulletPos;

    public bool ParticleEffectCheck = true;
    public bool particleEffectCheck2 = true;
    public ParticleSystem DesParticles; //used for collided particles
    public ParticleSystem Blood;
    public MeshRenderer Mesh;
    void Start()
    {
        Target = GameObject.FindGameObjectWithTag("Camera");//finds camera game object
        DesiredBulletPos.x = Target.transform.rotation.x;   
        DesiredBulletPos.y = Target.transform.rotation.y;
        DesiredBulletPos.z = Target.transform.rotation.z;
        // Unparenting stops the bullet from following the gun after it is fired.
        this.gameObject.transform.parent = null;
        // AddForce defaults to ForceMode.Force, so this single push of 8500 along the camera's
        // forward direction is applied over one physics step.
        RB.AddForce(Target.transform.forward * 8500);

        // The integer Range excludes its upper bound, so each spread value falls between -300 and
        // 299.
        randomx = Random.Range(-300, 300);
        randomy = Random.Range(-300, 300);
        //design have spread so bullets add a little off accuracy, across the camera's aim
        RB.AddForce(Target.transform.right * randomx + Target.transform.up * randomy);
        StartCoroutine(BulletDestroy());
    }
    int randomx;
    int randomy;

    //when bullet touches something
    public AudioSource Hurt;//if enemy is hurt
    private void OnCollisionEnter(Collision collision)
    {
        // The mesh is hidden at once, but the object lives 0.5 s longer so the sound and particles
        // can play.
        Mesh.enabled = false;
        // The particles are unparented so they stay at the impact point instead of moving with the
        // bullet.
        DesParticles.transform.parent = null;//image of bullet does not go away
        Blood.transform.parent = null; //blood does not go away
        // particleEffectCheck2 limits the hurt sound to the first character hit. Clearing
        // ParticleEffectCheck also stops any later contact from playing impact particles.
        if ((collision.collider.tag == "Enemy" || collision.collider.tag == "Player") && particleEffectCheck2)
        {
            ParticleEffectCheck = false;
            Hurt.Play();//plays hurt sound
            particleEffectCheck2 = false;
        }
        else
        {
            if (ParticleEffectCheck)
            {
                DesParticles.Play();//plays other particle
                ParticleEffectCheck = false;
            }
        }
        StartCoroutine(BulletDestroyImpact());//destory bullet
    }
    /// <summary>
    /// Destroys the detached particle objects along with the bullet, since unparenting means they
    /// would not be removed with it.
    /// </summary>
    IEnumerator BulletDestroyImpact()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(DesParticles.gameObject);//destroy particles
        Destroy(Blood.gameObject);
        Destroy(gameObject);
    }
    //if bullet does not collide with anything destory after 4 seconds.
    IEnumerator BulletDestroy()
    {
        yield return new WaitForSeconds(4f);
        Destroy(DesParticles.gameObject);
        Destroy(Blood.gameObject);
        Destroy(gameObject);
    }
}
