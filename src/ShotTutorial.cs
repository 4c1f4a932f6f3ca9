using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class ShotTutorial : MonoBehaviour {

	BallMovement ballMove;
	PlayerShotSelection playerShot;
	public Image shotFx;
	bool isRunning;
	void Start () {
		playerShot = FindObjectOfType<PlayerShotSelection> ();

	}
	void Update () {
		// A new hint starts only when no shot is pressed and no earlier hint is still running.
		if (!playerShot.shotPressed && !isRunning) {//if the player presses the shot method, then we stop the coroutine and disable the animation
			StartCoroutine (ShotFX ());
		}

	}
	//This animation is done to help the player understand when the the shotmeter has reached the green bandwith zone.
	//we use the sin function to play an animation on every bounce that the ball is taking.
	IEnumerator ShotFX(){
		isRunning = true;
		float acc = 0;
		do {
			ballMove = FindObjectOfType<BallMovement> ();
			yield return new WaitForEndOfFrame ();
		} while (ballMove == null);
		// The code waits until the ball sets a shot phase start time; 0 means not started yet.
		do {
			yield return new WaitForEndOfFrame ();
		} while (ballMove.shotPhaseStartTime == 0);
		while (acc <= ballMove.bandWidthTime) {
			// Clamp01 caps the time at 1 second, so if bandWidthTime is 1 or more, acc can never
			// be larger than it and the loop never ends on time alone.
			acc = Mathf.Clamp01 (Time.time - ballMove.shotPhaseStartTime);
			// The sine goes from 0 up to 1 and back to 0 across the bandwidth, so the colour is
			// greenest halfway through.
			shotFx.color = Color.Lerp (Color.red, Color.green, Mathf.Sin (180 * acc / ballMove.bandWidthTime * Mathf.Deg2Rad));
			yield return new WaitForEndOfFrame ();
			if (playerShot.shotPressed) {
				break;
			}

		}
		// The 1 second pause stops the hint from starting again straight after a shot.
		yield return new WaitForSeconds (1);
		isRunning = false;
	}
}
