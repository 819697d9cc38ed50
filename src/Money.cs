/*
 * A cash pickup that pays out once, on its first trigger contact with an object tagged "Player".
 * The amount depends on the saved "Difficulty" value and is added to the Currency of the
 * PowerUpManager found by the "PowerUpsManager" tag. Start detaches the pickup, enlarges it and
 * lifts it. Update spins it and starts the cash sound once the pickup is taken. A coroutine
 * destroys it three seconds after pickup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Money : MonoBehaviour
{
    /// <summary>
    /// Set on the first player contact. It blocks repeat payouts while the hidden object waits to
    /// be destroyed.
    /// </summary>
    bool Taken;
    /// <summary>
    /// Makes sure the cash sound starts only once, on the first Update after Taken turns true.
    /// </summary>
    bool AudioControl;
    public AudioSource Cash;
    private PowerUpManager Manager;
    MeshRenderer meshRenderer;

    public GameObject CashBag;


    int Difficulty;

    // Start is called before the first frame update
    void Start()
    {

        Manager = GameObject.FindGameObjectWithTag("PowerUpsManager").GetComponent<PowerUpManager>();

        meshRenderer = gameObject.GetComponent<MeshRenderer>();

        // Read only here, so changing the difficulty after spawn does not change the payout. A
        // missing key reads as 0, which matches no branch below and pays nothing.
        Difficulty = PlayerPrefs.GetInt("Difficulty");

        // Detaching first means the scale below is no longer multiplied by a parent's scale.
        gameObject.transform.parent = null;
        gameObject.transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);
        gameObject.transform.position += new Vector3(0, 1.2f, 0);


    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && Taken == false)
        {
            Taken = true;
            meshRenderer.enabled = false;
            CashBag.SetActive(false);

            // Most levels add 5 more than the one before, e.g. difficulty 3 pays 30. The
            // exceptions are 9 (65), 11 and 12 (both 75) and 18 to 20 (110, 120, 130). Any value
            // outside 1 to 20 adds nothing.
            if (Difficulty == 1)
            {
                Manager.Currency = Manager.Currency + 20;
            }

            if (Difficulty == 2)
            {
                Manager.Currency = Manager.Currency + 25;
            }

            if (Difficulty == 3)
            {
                Manager.Currency = Manager.Currency + 30;
            }

            if (Difficulty == 4)
            {
                Manager.Currency = Manager.Currency + 35;
            }

            if (Difficulty == 5)
            {
                Manager.Currency = Manager.Currency + 40;
            }

            if (Difficulty == 6)
            {
                Manager.Currency = Manager.Currency + 45;
            }

            if (Difficulty == 7)
            {
                Manager.Currency = Manager.Currency + 50;
            }

            if (Difficulty == 8)
            {
                Manager.Currency = Manager.Currency + 55;
            }

            if (Difficulty == 9)
            {
                Manager.Currency = Manager.Currency + 65;
            }

            if (Difficulty == 10)
            {
                Manager.Currency = Manager.Currency + 70;
            }

            if (Difficulty == 11)
            {
                Manager.Currency = Manager.Currency + 75;
            }

            if (Difficulty == 12)
            {
                Manager.Currency = Manager.Currency + 75;
            }

            if (Difficulty == 13)
            {
                Manager.Currency = Manager.Currency + 80;
            }

            if (Difficulty == 14)
            {
                Manager.Currency = Manager.Currency + 85;
            }

            if (Difficulty == 15)
            {
                Manager.Currency = Manager.Currency + 90;
            }

            if (Difficulty == 16)
            {
                Manager.Currency = Manager.Currency + 95;
            }

            if (Difficulty == 17)
            {
                Manager.Currency = Manager.Currency + 100;
            }

            if (Difficulty == 18)
            {
                Manager.Currency = Manager.Currency + 110;
            }

            if (Difficulty == 19)
            {
                Manager.Currency = Manager.Currency + 120;
            }

            if (Difficulty == 20)
            {
                Manager.Currency = Manager.Currency + 130;
            }

            // The pickup is already hidden; the delay lets the cash sound, started in Update, play
            // before the object goes.
            StartCoroutine(DestroyDelay());

        }

            
    }

    // Update is called once per frame
    void Update()
    {
        // Spins 30 degrees per second about the y axis, independent of frame rate.
        gameObject.transform.Rotate(0, 30 * Time.deltaTime, 0);

        if (Taken == true && AudioControl == false)
        {
            AudioControl = true;
            Cash.Play();
        }

        

    }


    IEnumerator DestroyDelay()
    {
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }

}
