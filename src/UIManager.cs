/*
 * Runs the opening loading sequence. A slider fills by one every 0.1 s, or holding the L key skips
 * ahead. Then the loading UI slides up and is hidden, the panel image fades out, a crosshair
 * appears and an elevator floor sinks while its sound plays. StartPlayer is set once, when loading
 * ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public GameObject Panel;
    public GameObject Border;

    public Slider slider;
    public GameObject Loading;
    public GameObject LoadBar;
    bool Loaded = false;

    Image image;

    public GameObject CrossHair;

    bool PlayerStarted = false;

    public AudioSource Elevator;
    bool ElevatorAudioPlay = false;
    public GameObject ElevatorFloor;
    public bool StartPlayer = false;

    bool CanIncreaseSlider = true;

    bool StopFade = false;
    int Alpha = 255;

    // Update is called once per frame
    void Update()
    {
        // CanIncreaseSlider keeps only one IncreaseSlider coroutine pending at a time; starting
        // from 0, the slider reaches 100 after about 10 s.
        if (CanIncreaseSlider)
        {
            CanIncreaseSlider = false;
            StartCoroutine(IncreaseSlider());
        }

        if (slider.value >= 100 || Input.GetKey("l"))
        {
            Loaded = true;

            // Shifting the loading UI up by 10 each frame moves it off screen until DeleteObjects,
            // started once below, hides it.
            Loading.transform.position += new Vector3(0, 10, 0);
            LoadBar.transform.position += new Vector3(0, 10, 0);
            Border.transform.position += new Vector3(0, 10, 0);

            if(PlayerStarted == false)
            {
                PlayerStarted = true;
                StartPlayer = true;
                StartCoroutine(DeleteObjects());
            }
            

            image = Panel.GetComponent<Image>();
            
            if(StopFade == false)
            {
                // CrossFadeAlpha is requested again each frame toward alpha 0 over 2 s, until
                // DeleteObjects sets StopFade.
                FadeOut();
            }

            // The floor sinks 0.8 units per second until its y reaches 0.01; from y = 4 that takes
            // about 5 s. The audio starts once, and Stop is called on every later frame.
            if (ElevatorFloor.transform.position.y > .01f)
            {
                ElevatorFloor.transform.position += new Vector3(0, -.8f*Time.deltaTime, 0);

                if (ElevatorAudioPlay == false)
                {
                    ElevatorAudioPlay = true;
                    Elevator.Play();
                }
            }
            else
            {
                Elevator.Stop();
            }
        }
    }

    IEnumerator IncreaseSlider()
    {
        yield return new WaitForSeconds(0.1f);
        slider.value += 1;
        CanIncreaseSlider = true;
    }

    IEnumerator DeleteObjects()
    {
        // Hides the loading UI 0.5 s after loading ends, then lets the fade requests go on for 4 s
        // more before setting StopFade.
        yield return new WaitForSeconds(0.5f);
        Loading.SetActive(false);
        LoadBar.SetActive(false);
        Border.SetActive(false);
        CrossHair.SetActive(true);
        yield return new WaitForSeconds(4.0f);
        StopFade = true;
    }

    void FadeOut()
    {
        image.CrossFadeAlpha(0, 2f, false);
    }
}
