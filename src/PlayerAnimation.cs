/*
 * Drives the batsman's Animator through idle, shot, ball-over and out-walk states, and tints the
 * batsman's sprite renderers by team and skin. Awake stores the start transform and finds the
 * scene managers it later calls. PlayerIdleAnimation clears the per-ball flags, then switches to
 * "ShotDefault" after a delay chosen by the bowler's animation number. ShotAnimation steps the
 * Animator's "Count" float one frame at a time and calls playerShot.PlayShotEnumerator at the
 * strike frame. SetBallOverState reads the ball's score and signals the umpire, fielders and cheer
 * girls, then either walks an out batsman off or schedules the return to idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {

	/// <summary>
	/// animFramecount and speed are set by ShotAnimation; speed is read again on every wait inside
	/// PlayAnimation.
	/// </summary>
	private Animator playerAnim;
	private int animFramecount;
	private float speed;

	//Player component
	public SpriteRenderer[] playerbodyRend;
	public SpriteRenderer[] playerHandRend;
	public SpriteRenderer playerHelmet;
	public SpriteRenderer[] playerPantRend;
	public SpriteRenderer[] glovesRend;
	public SpriteRenderer[] shoesRend;
	public SpriteRenderer[] batsRend;
	public SpriteRenderer[] skinsRend;

	private MatchData md;
	public int shotAnimNum;
	private ColorAttribute colorAttrib;
	private BowlingManager bm;
	private Vector3 playerStandPos;
	private PlayerShotSelection playerShot;
	public bool playerOutExit;
	private GameUI gameUIScript;
	private AnimationManager am;
	public Vector3 initPos;
	public Vector3 initScale;
	private UmpireAnim umpireAnimScript;
	private CheerGirlAnimation[] cheerGirlAnimScripts;
	private FielderManager fm;
	public bool shotStart;
	private SoundManager sm;

	//Shot animation framecount check array
	private int[] shotAnimFrameCountList = {8,7,7,12,7,8,6,8,7,4};
	/// <summary>
	/// Step index at which the bat meets the ball. It must stay below the matching frame count, or
	/// PlayShotEnumerator is never called.
	/// </summary>
	private int[] ShotCorrectFrameCount = {6,4,5,5,4,3,4,6,5,1};
	/// <summary>
	/// Per-shot multiplier: each frame step waits speed * 0.02 s. For example, 2f gives 0.04 s per
	/// step.
	/// </summary>
	private float[] shotAnimSpeedList = {2f,1.7f,2f,2f,2f,1.2f,2.5f,2f,2f,2f};
	/// <summary>
	/// Indexed by bm.bowlAnimNum - 1, so bowlAnimNum must be 1 or 2.
	/// </summary>
	private float[] idlePlayTime = {1.9f,2.8f};

	//Shot animationList
	private string[] animationList ={"SquareDrive","CoverDrive","CutShot","HelicopterShot","HalfSquareDrive",
									"PullShot","HookShot","SweepShot","OnDrive","BounceHit"};
	private int dressTeamIndex;
	/// <summary>
	/// initPos and initScale are captured here, before SetPlayerPosition can mirror them, so they
	/// keep the right-handed layout.
	/// </summary>
	void Awake(){
		initPos = transform.position;
		initScale = transform.localScale;
		playerAnim = GetComponent<Animator> ();
		playerShot = FindObjectOfType<PlayerShotSelection> ();
		bm = FindObjectOfType<BowlingManager> ();
		md = FindObjectOfType<MatchData> ();
		am = FindObjectOfType<AnimationManager> ();
		colorAttrib = FindObjectOfType<ColorAttribute> ();
		gameUIScript = FindObjectOfType<GameUI> ();
		cheerGirlAnimScripts = FindObjectsOfType<CheerGirlAnimation>();
		umpireAnimScript = FindObjectOfType<UmpireAnim>();
		fm = FindObjectOfType<FielderManager> ();
		sm = FindObjectOfType<SoundManager> ();
	}
	void Start(){
		// The starting colours come from the chosen team; the Q key in Update overrides them
		// afterwards.
		SetPlayerDressColor(GameManager.instance.playerTeamIndex);
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Q)) {
			dressTeamIndex++;
			// Cycles dressTeamIndex through the twelve team colour sets on each Q press.
			dressTeamIndex = MathExtension.LoopNext (dressTeamIndex, 12);
			SetPlayerDressColor (dressTeamIndex);
		}
	}
	//Assign player color according to current player
	private void SetPlayerDressColor(int teamIndex){
		// Every colorAttrib array is indexed by teamIndex directly, so each array needs an entry
		// for every team index in use.
		for(int i=0;i<playerbodyRend.Length;i++){
			playerbodyRend [i].color = colorAttrib.shirtColor [teamIndex];
		}
		for(int i=0;i<playerHandRend.Length;i++){
			playerHandRend [i].color = colorAttrib.handColor [teamIndex];
		}
		for (int i=0;i<playerPantRend.Length;i++){
			playerPantRend [i].color = colorAttrib.PantColor [teamIndex];
		}
		// The helmet uses the shirt colour, not a colour set of its own.
		playerHelmet.color = colorAttrib.shirtColor [teamIndex];
	}
	public void SetCurrentPlayerSkinColor(){
		for(int i=0;i<skinsRend.Length;i++){
			// The skin index is computed again for each renderer; it depends only on the current
			// batsman, so every renderer gets the same colour.
			skinsRend [i].color = colorAttrib.skinColor [GetCurrentPlayerSkinIndex ()];
		}
	}
	private int GetCurrentPlayerSkinIndex(){
		int index = 0;
		// Returns the first skin name that matches the batsman's skinColor. If none matches, it
		// falls back to index 0.
		for(int i=0;i<colorAttrib.skinNames.Length;i++){
			if(colorAttrib.skinNames[i].Equals(md.currentBatsman.skinColor)){
				index = i;
				break;
			}
		}
		return index;
	}
	/// <summary>
	/// Playeridles the animation.
	/// </summary>
	public void PlayerIdleAnimation(){
		// Clears the previous ball's Animator bools and MatchData flags before idle starts.
		ResetAllParamValues ();
		playerAnim.SetBool ("PlayIdle", true);
		playerAnim.Play ("Batting_Idle");
		// After the delay, AnimationIdlePlayTime drops PlayIdle and moves to "ShotDefault", ready
		// for the next shot.
		StartCoroutine (AnimationIdlePlayTime(idlePlayTime[bm.bowlAnimNum-1]));
	}
	/// <summary>
	/// Shots the animation.
	/// </summary>
	public void ShotAnimation(){
		playerAnim.SetInteger ("AnimationNum", shotAnimNum);
		// Example: shotAnimNum 4 gives "HelicopterShot" with 12 steps at speed 2, which is 0.04 s
		// each, about 0.48 s in all, with the strike at step index 5.
		animFramecount = shotAnimFrameCountList [shotAnimNum-1];
		speed = shotAnimSpeedList [shotAnimNum - 1];
		playerAnim.Play (animationList[shotAnimNum-1]);
		StartCoroutine (PlayAnimation(animFramecount,shotAnimNum-1));
	}
	/// <summary>
	/// Animations the idle play time.
	/// </summary>
	/// <returns>The idle play time.</returns>
	IEnumerator AnimationIdlePlayTime(float time){
		yield return new WaitForSeconds (time);
		playerAnim.SetBool ("PlayIdle", false);
		playerAnim.Play ("ShotDefault");
	}
	/// <summary>
	/// Plaies the animation.
	/// </summary>
	/// <returns>The animation.</returns>
	IEnumerator PlayAnimation(int count,int shotAnimIndex){
		// Count restarts at 0 so the Animator's frame-driven transitions begin from the first
		// frame.
		playerAnim.SetFloat ("Count", 0);
		//play shot ball sound
		if (playerShot.shotIndex.Equals (9)) {
			shotStart = false;
		} else {
			sm.PlayShotSound ();
			//play shot snap chart change
			if (playerShot.shotIndex == 2) {
				sm.ShotSnapChatChange ();
			}
		}
		int strikeFrame = ShotCorrectFrameCount [shotAnimIndex];
		GameManager.instance.batHit = true;
		// Count runs from 1 to count. Because i equals strikeFrame only once, the ball's flight is
		// launched once per shot.
		for(int i=0;i<count;i++){ 
			playerAnim.SetFloat ("Count", i+1);
			if (i == strikeFrame) {
				//play whistle sound
				if (playerShot.shotIndex == 3) {
					sm.PlaySixWhistleSound ();
				}
				playerShot.PlayShotEnumerator();
			}
			yield return new WaitForSeconds (speed * 0.02f);
		}
		//shot change
		if (playerShot.shotIndex.Equals (4)) {
			yield return new WaitForSeconds (1f);
			sm.ShotSnapChatChange ();
		}
			
	}
	/// <summary>
	/// Plays the bounce hit animation.
	/// </summary>
	public void PlayBounceHitAnimation(){
		// Plays the clip without stepping Count, then moves to the ball-over state after a fixed 3
		// s.
		playerAnim.SetInteger ("AnimationNum", shotAnimNum);
		playerAnim.Play (animationList[shotAnimNum-1]);
		StartCoroutine (BounceHitWaitTime ());
	}
	IEnumerator BounceHitWaitTime(){
		yield return new WaitForSeconds (3f);
		SetBallOverState ();
	}
	private void ResetAllParamValues(){
		// Resets the Animator bools and the batsman flags in MatchData that SetBallOverState reads
		// for milestones and outs.
		playerAnim.SetBool ("Player50",false);
		playerAnim.SetBool ("BallOver",false);
		playerOutExit = false;
		md.playerBounceHit = false;
		md.playerCaught = false;
		md.playerFifty = false;
		md.playerHundered = false;
		shotStart = false;
	}
	/// <summary>
	/// Sets the state of the ball over.
	/// </summary>
	public void SetBallOverState(){
		playerAnim.SetInteger ("AnimationNum", 0);
		playerAnim.Play ("BallOverState");
		playerAnim.SetBool ("Out",playerShot.playerOut);
		int umpireSignal = 0;
		// Maps the ball's score to an umpire signal: "W" gives 3, "6" gives 2, "4" gives 1, and
		// anything else gives 0.
		if(playerShot.currentBallScore.Equals("W"))
		{
			umpireSignal = 3;
		}else if (playerShot.currentBallScore.Equals ("6")) {
			umpireSignal = 2;
		}else if (playerShot.currentBallScore.Equals ("4")) {
			umpireSignal = 1;
		}else{
			umpireSignal = 0;
		}
		umpireAnimScript.UmpireAnimation (umpireSignal);
		//set fielder animation
		if (umpireSignal == 3) {
			fm.FielderRejoiceAnimation();
		}
		//cheergirl animation
		if (!umpireSignal.Equals (0)) {
			for(int i=0;i<cheerGirlAnimScripts.Length;i++){
				cheerGirlAnimScripts [i].CheerGirlDanceAnimation (umpireSignal);
			}
		}
		// An out batsman has the shot buttons disabled and walks off. Otherwise, any fifty or
		// hundred animation runs alongside BatsmanWait, and WaitForReset returns to idle after 3
		// s.
		if (playerShot.playerOut) {
			gameUIScript.ShotButtonStatus (false);
			StartCoroutine (PlayerWalk ());
		} else {
			if(md.playerFifty || md.playerHundered){
				playerAnim.SetBool ("Player50",true);
				playerAnim.Play ("Player_50");
				// Six steps at 0.5f * 0.02 = 0.01 s each.
				StartCoroutine (PlayerMileStoneAnimation (6, 0.5f));
			}
			StartCoroutine (bm.BatsmanWait (3f));
			StartCoroutine (WaitForReset ());
		}
	}
	private IEnumerator PlayerMileStoneAnimation(int count, float speed){
		playerAnim.SetFloat ("Count", 0);
		for(int i=0;i<count;i++){
			playerAnim.SetFloat ("Count", i+1);
			yield return new WaitForSeconds (speed * 0.02f);
		}
	}
	/// <summary>
	/// Waits for reset.
	/// </summary>
	/// <returns>The for reset.</returns>
	private IEnumerator WaitForReset(){
		yield return new WaitForSeconds (3f);
		// BallOver is set here, and PlayerIdleAnimation then clears it again through
		// ResetAllParamValues within the same call.
		playerAnim.SetBool ("BallOver",true);
		PlayerIdleAnimation ();
		am.ResetAllAnimation ();
	}
	/// <summary>
	/// Players the walk.
	/// </summary>
	/// <returns>The walk.</returns>
	private IEnumerator PlayerWalk(){
		// acc is the lerp fraction from 0 to 1. It grows by 0.2 per second of frame time, so the
		// walk takes about 5 s of accumulated deltaTime.
		float acc = 0;
		float playerWalkSpeed = 0.2f;
		int multiply = 0;
		Vector3 startPos = Vector3.zero;
		Vector3 endPos = Vector3.zero;
		playerAnim.Play ("Player_OutWalk");
		// A right-handed batsman walks toward x = +10 and any other batsman toward x = -10; y and
		// z are kept.
		multiply = md.currentBatsman.battingType.Equals ("Right Handed") ? 1 : -1;
		startPos = transform.position;
		transform.position = startPos;
		endPos = new Vector3 (10 * multiply, transform.position.y, transform.position.z);
		do {
			acc += playerWalkSpeed * Time.deltaTime;
			transform.position = Vector3.Lerp (startPos, endPos, acc);
			yield return new WaitForSeconds (TimeProperty.deltaTime);
		} while	(acc < 1);
		// playerOutExit is raised only after acc reaches 1, which marks that the walk-off is
		// complete.
		playerOutExit = true;
		playerAnim.SetBool ("Out", false);
	}
	/// <summary>
	/// Sets the position.
	/// </summary>
	public void SetPlayerPosition(){
		// A left-handed batsman gets both the x position and the x scale negated. For example,
		// initPos.x 2 becomes -2, and the negated scale flips the sprite.
		int multiply = md.currentBatsman.battingType.Equals ("Right Handed") ? 1 : -1;
		transform.position = new Vector3 (initPos.x * multiply, initPos.y, initPos.z);
		transform.localScale = new Vector3 (initScale.x * multiply, initScale.y, initScale.z);
	}
}
