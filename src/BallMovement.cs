/*
 * Moves the bowled ball and decides what happens after it pitches. Update waits for the bowler
 * animation to finish and then runs BowlingProjectile once per delivery, until ResetPosition
 * rearms it. BowlingProjectile interpolates the ball through PitchManager's waypoints and scales
 * and opens the shot-meter window. After the bounce it hands off either to BallShotProjectile for
 * a bounce hit or to BallMissedProjectile. BallMissedProjectile sets the ball's score, and
 * BallReached finishes the delivery by setting currentBallOver.
 */
using UnityEngine;
using System.Collections;

public class BallMovement : MonoBehaviour {

	PitchManager pm;
	public Vector3 startPos;
	Vector3 startScale;
	public float ballStartTime;
	public bool ballIsBounced;
	bool noteTime;
	BowlerAnimation bowlAnimScript;
	Color ballColor;
	public Vector3 ballEndScale;
	public AnimationCurve[] curveList;
	public AnimationCurve scaleCurve;
	public AnimationCurve posCurve;
	StumpAnim stumpAnimScript;
	PlayerShotSelection playerShotSelection;
	public bool currentBallOver;
	public int count;
	BallShadow ballShadow;
	public bool ballisBowled;
	public GameObject ballshadow;
	Vector3 ballShadowStartPos;
	PlayerAnimation playerAnimationScript;
	ShotMeter shotmeter;
	BowlingManager bm;
	public float shotPhaseStartTime;
	public float shotEndTime;
	public float bandWidthTime;
	float cropTime;
	public float temp;
	GameUI gameUIScript;
	public Vector3 initPos;
	AnimationManager animManager;
	MatchData md;
	SoundManager sm;
	float awakeTime;
	public float shotStartTime;
	public float acc;

	void Awake(){
		awakeTime = Time.time;
		initPos = transform.position;
		// bandWidthTime is the length of the shot window, and cropTime is how far before
		// pm.shotTime that window closes.
		bandWidthTime = 0.42f;
		cropTime=0.18f;
		ballColor=GetComponent<SpriteRenderer>().color;
		stumpAnimScript = FindObjectOfType<StumpAnim> ();
		playerShotSelection = FindObjectOfType<PlayerShotSelection> ();
		ballShadow = FindObjectOfType<BallShadow> ();
		playerAnimationScript = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerAnimation> ();
		shotmeter = FindObjectOfType<ShotMeter> ();
		bm = FindObjectOfType<BowlingManager> ();
		gameUIScript = FindObjectOfType<GameUI> ();
		animManager = FindObjectOfType<AnimationManager> ();
		md = FindObjectOfType<MatchData> ();
		sm = FindObjectOfType<SoundManager> ();

	}

	/// <summary>
	/// Setting isBowlingAnimPlaying to true here stops Update from launching the projectile before
	/// the bowler animation has played.
	/// </summary>
	void Start () {
		startScale = transform.localScale;
		ballShadowStartPos = ballshadow.transform.position;
		pm = FindObjectOfType<PitchManager> ();
		bowlAnimScript = FindObjectOfType<BowlerAnimation> ();
		bowlAnimScript.isBowlingAnimPlaying = true;
	}

	/// <summary>
	/// The noteTime field makes this fire once per delivery. ResetPosition clears it for the next
	/// ball.
	/// </summary>
	void Update () {
		if (!bowlAnimScript.isBowlingAnimPlaying&&!noteTime) {
			currentBallOver = false;
			StartCoroutine (BowlingProjectile ());
			noteTime = true;
		}
	}

	/// <summary>
	/// BallVisibleStatus(true) gives alpha 0, so the reset ball stays hidden until
	/// BallMissedProjectile shows it.
	/// </summary>
	public void ResetPosition(){
		transform.position = startPos;
		transform.localScale = startScale;
		ballShadow.transform.position = ballShadowStartPos;
		ballShadow.transform.localScale = startScale;
		noteTime = false;
		BallVisibleStatus (true);
		ballIsBounced = false;
		shotPhaseStartTime = 0;
		shotEndTime = 0;
	}

	/// <summary>
	/// A true argument gives alpha 0 and hides the ball, despite the method name.
	/// </summary>
	public void BallVisibleStatus(bool isHide){
		GetComponent<SpriteRenderer>().color=new Vector4(ballColor.r,ballColor.g,ballColor.b,isHide?0:1);
	}

	/// <summary>
	/// Segment 0 runs from startPos to pitchPoint and segment 1 runs from pitchPoint to
	/// bouncePoint. Each segment takes the time in pm.bowlTimeVect[count], and position and scale
	/// are interpolated together.
	/// </summary>
	IEnumerator BowlingProjectile(){
		gameUIScript.CrackersStatus(false);
		ballisBowled = true;
		gameUIScript.ShotButtonStatus (true);
		ballshadow.SetActive (true);
		ballShadow.GetComponent<SpriteRenderer>().color=new Color(0,0,0,1);
		Vector3[] bowlWayPoints=new Vector3[3];
		Vector3[] bowlWayScale=new Vector3[3];
		bowlWayPoints [0] = startPos;
		bowlWayPoints [1] = pm.pitchPoint;
		bowlWayPoints [2] = pm.bouncePoint;
		bowlWayScale [0] = startScale;
		bowlWayScale [1] = pm.pitchEndScale;
		bowlWayScale [2] = ballEndScale;
		float[] bowlTime = pm.bowlTimeVect;
		GetComponent<SpriteRenderer>().sortingLayerName="Player";
		transform.GetComponent<SpriteRenderer>().sortingOrder=-10;
		count = 0;
		// This local variable hides the field of the same name and only guards the shot-meter call
		// for this delivery.
		bool noteTime = false;
		// Example: with shotTime 1.0, the window ends at 0.82 s and starts at 0.40 s after
		// ballStartTime.
		shotEndTime = pm.shotTime-cropTime;
		shotStartTime = shotEndTime - bandWidthTime;
		ballStartTime = Time.time;
		while (true) {
			Vector3 currentWP=bowlWayPoints[count];
			Vector3 targetWP=bowlWayPoints[(count+1)%bowlWayScale.Length];
			Vector3 currentScaleWp=bowlWayScale[count];
			Vector3 targetScaleWp=bowlWayScale[(count+1)%bowlWayScale.Length];
			acc = 0;
			float timer = 0;
			do {
				// Example: with bowlTime 0.5 and a frame of 0.02 s at time scale 1, acc rises by
				// 0.04 per step and the segment ends after about 25 steps.
				timer += Time.deltaTime * Time.timeScale;
				acc = timer / bowlTime [count];
				acc=Mathf.Clamp01 (acc);
				transform.position = Vector3.Lerp(currentWP, targetWP, acc);
				transform.localScale = Vector3.Lerp(currentScaleWp, targetScaleWp, acc);
				// Once a shot is played, BallShotProjectile owns the ball, so this coroutine stops
				// right away.
				if (playerShotSelection.shotPlayed) {
					yield break;
				}

				if (Time.time - ballStartTime > shotStartTime && !noteTime) {
					noteTime = true;
					shotPhaseStartTime = Time.time;
					shotmeter.PlayerShotPhaseCreate (bandWidthTime,bm.shortMeterDividerValue,shotStartTime);
				}
				yield return new WaitForSeconds (TimeProperty.deltaTime);
			} while (acc < 1);

			count++;
			// count is at least 1 at this point, so Clamp01 always sets the shadow's segment to 1.
			if(!GameManager.instance.batHit)
				ballShadow.currCount = (int)Mathf.Clamp01(count);
			// The loop ends at count 2, so the modulo index never wraps back to waypoint 0.
			if (count == bowlWayPoints.Length-1) {
				ballIsBounced = true;
				temp = Time.time;
				break;
			}
		}
		// With no button pressed, the animation number comes from currentShotAnim[1] and shotIndex
		// is set to 9. BallMissedProjectile checks 9 to detect a bowled ball.
		if (!playerShotSelection.isButtonPressed) {
			playerAnimationScript.shotAnimNum = animManager.currentShotAnim [1];
			md.caughtFielderNum = 0;
			playerShotSelection.shotIndex = 9;
		} 
		if (pm.ballMissedTypeId == 1&&!playerShotSelection.isButtonPressed) {
			// The attribute is read with the old shotAnimNum before that field is set to 10, and
			// the index depends on that order.
			playerShotSelection.currentShotAttr = playerShotSelection.fielderData.animationsList [playerAnimationScript.shotAnimNum-1].fieldingDataList [5];
			playerAnimationScript.shotAnimNum = 10;
			playerAnimationScript.PlayBounceHitAnimation ();
			playerShotSelection.currentBallScore = "0";
			md.playerBounceHit = true;
			StartCoroutine (GetComponent<BallShotProjectile> ().ShotProjectile ());
		} else {
			StartCoroutine (BallMissedProjectile ());
		}
		acc = 0;	

	}

	/// <summary>
	/// Makes the ball visible and moves it toward pm.ballMissedEndPos, shaping position and scale
	/// with the curves whose ids PitchManager picks. pm.ballMissedSpeed sets how fast the timer
	/// reaches 1.
	/// </summary>
	public IEnumerator BallMissedProjectile(){
		BallVisibleStatus(false);
		float timer=0;
		bool stop=false;
		Vector3 currentWP = transform.position;
		Vector3 targetWP = pm.ballMissedEndPos;
		Vector3 currentScaleWp=transform.localScale;
		Vector3 targetScaleWp=pm.ballMissedEndScale;
		scaleCurve=curveList[(int)pm.ballMissedScaleCurveId];
		posCurve=curveList[(int)pm.ballMissedPosCurveId];
		// Outcomes: missed type 2 with shotIndex 9 is bowled, so the ball scores W and the stumps
		// fall after ballMissedAnimationTime. Otherwise shotIndex 6 scores W and any other index
		// scores 0.
		if (!playerShotSelection.shotPlayed) {
			ballShadow.GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);
			transform.GetComponent<SpriteRenderer>().sortingOrder=10;
			if (pm.ballMissedTypeId==2&&playerShotSelection.shotIndex == 9) {
				playerShotSelection.currentBallScore = "W";
				playerShotSelection.UpdateWicket ("Bowled By");
				ballisBowled = false;
				playerShotSelection.runsImageIndex = 5;
				StartCoroutine (StumpWaitTime (pm.ballMissedAnimationTime));
			}else if(playerShotSelection.shotIndex!=6){
				playerShotSelection.currentBallScore="0";
			}else{
				playerShotSelection.currentBallScore="W";
			}
		}
		do {
			// If the batsman's shot animation starts during the flight, the score comes from the
			// shot index and the coroutine ends without calling BallReached or UpdateCurrentBall.
			if (playerAnimationScript.shotStart) {
				stop = true;
				playerShotSelection.currentBallScore = UpdateCurrentScoreUsedShot (playerShotSelection.shotIndex);
				yield break;
			}
			timer += Time.deltaTime * pm.ballMissedSpeed * Time.timeScale;
			transform.position = Vector3.Lerp(currentWP, targetWP, posCurve.Evaluate(timer));
			transform.localScale = Vector3.Lerp(currentScaleWp, targetScaleWp, scaleCurve.Evaluate(timer));
			yield return new WaitForSeconds (TimeProperty.deltaTime);
		} while(timer < 1);
		if (!stop) {
			playerShotSelection.UpdateCurrentBall (playerShotSelection.currentBallScore);
			StartCoroutine (BallReached ());
			ballisBowled = false;
		}
	}



	/// <summary>
	/// Mapping: index 0 gives "2", 1 gives "3", 2 gives "4" and 3 gives "6". Index 4 or 6 gives
	/// "W", and any other index, such as 5, returns null.
	/// </summary>
	string UpdateCurrentScoreUsedShot(int shotIndex){
		string currentBallScore = null;
		if (shotIndex == 0)
			currentBallScore = "2";
		else if (shotIndex == 1)
			currentBallScore = "3";
		else if (shotIndex == 2)
			currentBallScore = "4";
		else if (shotIndex == 3)
			currentBallScore = "6";
		else if (shotIndex == 4||shotIndex==6)
			currentBallScore = "W";
		return currentBallScore;
	}

	/// <summary>
	/// At speed 10 the ball shrinks over about 0.1 s of game time. It is then hidden and the
	/// ball-over state is raised for the rest of the game.
	/// </summary>
	IEnumerator BallReached(){
		float interpolate = 0;
		float speed = 10;
		Vector3 startScale = transform.localScale;
		do{
			interpolate += speed * Time.deltaTime;
			interpolate = Mathf.Clamp01 (interpolate);
			transform.localScale = Vector3.Lerp (startScale, new Vector3 (0.01f, 0.1f, 0), interpolate);
			yield return new WaitForSeconds (TimeProperty.deltaTime);
		}while(interpolate<1);
		BallVisibleStatus (true);
		playerShotSelection.CurrentRunImageShow ();
		playerAnimationScript.SetBallOverState ();
		currentBallOver = true;
	}

	/// <summary>
	/// Delays the bowled sound and the stump animation so they follow the ball's travel.
	/// </summary>
	IEnumerator StumpWaitTime(float time){
		yield return new WaitForSeconds (time);
		sm.PlayBowledSound ();
		stumpAnimScript.PlayStumpAnimation ();
	}

	IEnumerator Simulation(){
		Debug.Log ("S");
		while (true) {
			if (Time.time - ballStartTime >= 0.38f) {
				Debug.Log (awakeTime - Time.time);
				playerShotSelection.Batting ("Right");
				yield break;
			} else
				yield return new WaitForEndOfFrame ();
		}
		
	}
}
