/*
 * Ammo crate that spins in place and, when the player walks into it, hides itself, adds ammunition
 * for six weapons to the shared BulletSpawner and destroys itself a second later. Start must find
 * an object tagged GunsManager, or the GetComponent call on the null result throws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AmmoPickUps : MonoBehaviour
{
    /// <summary>
    /// Zero until the crate is collected. It is set to 1 so that further trigger entries during the
    /// one-second wait before destruction add no more ammo.
    /// </summary>
    private int Counter;

    private MeshRenderer ObjectRenderer;
    private BulletSpawner GunsManager;
    void Start()
    {
        ObjectRenderer = gameObject.GetComponent<MeshRenderer>();
        GameObject GunsManagerObj = GameObject.FindGameObjectWithTag("GunsManager");
        GunsManager = GunsManagerObj.GetComponent<BulletSpawner>();
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.Rotate(new Vector3(0, 0, 30.5f) * Time.deltaTime);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && Counter == 0)
        {
            // Only crates tagged ChainGunBullet grant ammo. With any other tag, the player's touch
            // changes nothing.
            if (this.gameObject.tag == "ChainGunBullet")
            {
                ObjectRenderer.enabled = false;
                Counter = 1;
                StartCoroutine(DestroyObject());
                GunsManager.ChainGunBullets = GunsManager.ChainGunBullets + 120;
                GunsManager.FlameThrowerBullets = GunsManager.FlameThrowerBullets + 50;
                GunsManager.RocketLauncherBullets++;
                GunsManager.DoubleBarrelBullets = GunsManager.DoubleBarrelBullets + 16;
                GunsManager.MiniGunBullets = GunsManager.MiniGunBullets + 100;
                GunsManager.ElectricGunBullets = GunsManager.ElectricGunBullets + 50;
            }
        }
    }
    IEnumerator DestroyObject()
    {
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);
    }
}
