/*
 * A player entering the trigger hides the mesh and fills the slider to maxValue; the object itself
 * is destroyed a second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Room pickup that fills the player's health slider, found by the PlayerHealthBar tag.
/// </summary>
public class HealthPickUp : MonoBehaviour
{
    private int Counter;

    private MeshRenderer ObjectRenderer;
    private Slider slider;
    void Start()
    {
        ObjectRenderer = gameObject.GetComponent<MeshRenderer>();
        GameObject HealthBar = GameObject.FindGameObjectWithTag("PlayerHealthBar");
        slider = HealthBar.GetComponent<Slider>();
    }

    private void OnTriggerEnter(Collider other)
    {
        // Counter goes from 0 to 1 on the first pickup, so a player touching it again before the
        // destroy does nothing.
        if (other.tag == "Player" && Counter == 0)
        {
            ObjectRenderer.enabled = false;
            Counter = 1;
            StartCoroutine(DestroyObject());
            slider.value = slider.maxValue;
        }
    }
    IEnumerator DestroyObject()
    {
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);
    }
}
