using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
public class SoundManager : MonoBehaviour {
	public AudioSource bowledAudioSource,shotAudioSource,overEndAudioSource,sixWhistleAudioSource,sixBg,crackers;
	public AudioMixerSnapshot defaultSnap,shotHit,shotSix,overEnd;

	GameUI gameUI;

	void Start () {
		gameUI = FindObjectOfType<GameUI> ();

	}
	void Update () {
		
	}
	public void ResetDefaultTransition(){
		defaultSnap.TransitionTo (1f);
	}
	//the sound the ball makes when hit by bat. Note:This is a different sound
	public void PlayShotSound(){
		shotAudioSource.Play ();
	}
	//The sound effect contributes to the low pass effect on the background sound to make it silent so that the player's focus is 100% on the ball.
	public void ShotSnapChatChange(){
		shotHit.TransitionTo(0.1f);
	}
	//when the ball is rolling to the boundary slowly towards the end of the over
	public void PlayOverEndSound(){
		overEnd.TransitionTo (1);
		overEndAudioSource.Play ();
	}
	//the sound the ball makes when the player is bowled
	public void PlayBowledSound(){
		bowledAudioSource.Play ();
		ShotSnapChatChange ();
	}
	//The sequence where the ball is hit for a maxsix
	public void PlaySixWhistleSound(){
		shotSix.TransitionTo (1);
		sixWhistleAudioSource.Play ();
		gameUI.CrackersStatus (true);
		// The crackers sound comes 2 seconds after the whistle, while the background cheer starts
		// at once.
		StartCoroutine (CrackersSound ());
		sixBg.Play ();
	}
	IEnumerator CrackersSound(){
		yield return new WaitForSeconds (2f);
		crackers.Play ();
	}
}
