/*
 * Moves the ball's shadow while a ball is bowled. It offsets the shadow below the ball by an
 * amount that grows with the ball's distance from the pitch point, then scales the shadow to 80%
 * of the ball. The bowling segment comes from currCount, which BallMovement updates. When
 * currCount is 2, shot-phase fields and BallShotProjectile.shotacc drive the shadow instead.
 * Update clears this state whenever no ball is bowled.
 */
using UnityEngine;
using System.Collections.Generic;

public class BallShadow : MonoBehaviour {
	PitchManager pm;
	public List<Vector3> wpDistances;
	public GameObject ball;
	float dist=0;
	public float currAngBallShotShadow;
	public Vector3 shotStartPos;
	public Vector3 shotTargetPos;
	public float shotSpeed;
	public int currCount=0;
	float amplitude = 0;
	public AnimationCurve YorkerampCurves;
	public AnimationCurve ampCurve;
	BallMovement ballMovement;
	/// <summary>
	/// Extra amplitude for segment 1, indexed by bm.pitchTypeIndex, so that index must be 0, 1 or
	/// 2.
	/// </summary>
	float[] shadowBounceMultiply=new float[3]{1,1.5f,2};
	float acc;
	BowlingManager bm;
	BallShotProjectile ballShotProjectile;
	Vector3 caughtDist;
	PlayerShotSelection playerShot;

	void Awake(){
		caughtDist = Vector3.zero;
		pm=FindObjectOfType<PitchManager>();
		bm = FindObjectOfType<BowlingManager> ();
		ballMovement = ball.GetComponent<BallMovement> ();
		ballShotProjectile = FindObjectOfType<BallShotProjectile> ();
		playerShot = FindObjectOfType<PlayerShotSelection> ();
	}

	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);
	}

	/// <summary>
	/// Must run before MoveBall reads wpDistances for segments 0 and 1. It records the ball's
	/// start, the pitch point and the bounce point.
	/// </summary>
	public void ShadowSetValue(){
		wpDistances = new List<Vector3>();
		wpDistances.Add (ball.transform.position);
		wpDistances.Add (pm.pitchPoint);
		wpDistances.Add (pm.bouncePoint);
	}

	void Update () {
		if (ballMovement.ballisBowled)
			MoveBall ();
		else {
			currCount = 0;
			currAngBallShotShadow = 0;
			acc = 0;
		}
	}

	public void MoveBall(){
		// Any segment other than 2 forces the angle to 0, so the 90-degree branch below can only
		// run during segment 2.
		if (currCount != 2) {
			currAngBallShotShadow = 0;
		} else 
			acc = ballShotProjectile.shotacc;
		if (currAngBallShotShadow == 90) {
			if (playerShot.shotIndex == 4)
				caughtDist = new Vector3 (0, 1, 0);
			else
				caughtDist = Vector3.zero;
			// The shadow slides in a straight line from 1 unit below shotStartPos. Shot index 4
			// lowers the end point by 1 more unit.
			transform.position=Vector3.Lerp(shotStartPos-new Vector3(0,1,0),shotTargetPos-caughtDist,acc);
		} else {
			// The Yorker curve is used on segment 0 and whenever bm.pitchLengthIndex is 0.
			if (bm.pitchLengthIndex != 0 && currCount != 0) {
				amplitude = ampCurve.Evaluate (ball.transform.position.y);
			} else {
				amplitude = YorkerampCurves.Evaluate (ball.transform.position.y);
			}
			if (currCount != 2) {
				if (currCount == 1)
					amplitude *= shadowBounceMultiply [bm.pitchTypeIndex];
				// Distance is measured to the pitch point in both segments, so the offset is zero
				// as the ball pitches. Example: with the ball 2 units from the pitch point, a
				// segment length of 4 and amplitude 0.5, the shadow sits 0.25 below the ball.
				dist = (ball.transform.position - wpDistances [1]).magnitude / (wpDistances [currCount + 1] - wpDistances [currCount]).magnitude * amplitude;
			} else 
				dist = (ball.transform.position - shotTargetPos).magnitude / (shotTargetPos - shotStartPos).magnitude * amplitude;
			transform.position = new Vector2 (ball.transform.position.x, ball.transform.position.y - dist);
		}
		transform.localScale = ball.transform.localScale * 0.8f;
	}
}
