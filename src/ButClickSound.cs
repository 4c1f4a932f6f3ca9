/*
 * Plays a button click sound while the audio mixer switches to a click snapshot, then a coroutine
 * returns the mixer to the default music snapshot half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class ButClickSound : MonoBehaviour
{
    AudioSource clickSource;

    public AudioMixerSnapshot clickSnapShot;
    public AudioMixerSnapshot bgmDefault;

    private void Start()
    {
        bgmDefault.TransitionTo(0.2f);
        clickSource = GetComponent<AudioSource>();
    }
    public void PlayClickSound()
    {
        clickSnapShot.TransitionTo(.1f);
        clickSource.Play();
        // Each click starts its own coroutine, so rapid clicks queue several returns to the
        // default snapshot.
        StartCoroutine(TransitionChange());
    }
    IEnumerator TransitionChange()
    {
        yield return new WaitForSeconds(.5f);
        bgmDefault.TransitionTo(0.2f);
    }
}
