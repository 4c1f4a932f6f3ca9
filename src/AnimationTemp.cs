/*
 * Test driver for an Animator. It sets the AnimationNum integer once and then steps the Count
 * float from 1 up to count, waiting speed times 0.02 seconds between steps, so speed 5 gives 0.1 s
 * per step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AnimationTemp : MonoBehaviour {
	public Animator playerAnim;
	public int count;
	public float speed;
	public int animNum;

	void Start () {
		playerAnim.SetInteger ("AnimationNum",animNum);
		StartCoroutine (PlayAnimation ());
	}

	void Update () {
	}

	IEnumerator PlayAnimation(){
		for (int i = 0; i < count; i++) {
			Debug.Log (i);
			playerAnim.SetFloat ("Count", i+1);
			yield return new WaitForSeconds (speed * 0.02f);
		}
	}
}
