/*
 * Central hub for the per-ball animation state of the match scene. Awake publishes the static
 * instance and caches the scene's fielders, cheer girls, umpire, bowler, stumps, UI and ball.
 * GetCurrentBallAnimation turns a pitch type and shot button into digit codes that other scripts
 * read from currentShotAnim. ResetAllAnimation returns every actor to idle between balls and
 * clears the shot flags, and BackGroundActive shows or hides the whole scene at once.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour{
	public Vector3[] seamAnimValues;
	public Vector3[] spinAnimValues;

	/// <summary>
	/// Indexed by pitch type: x holds the Left value and z holds the Right value, as read in
	/// GetCurrentBallAnimation.
	/// </summary>
	[HideInInspector]
	public Vector3[] currentAnimValues;
	/// <summary>
	/// Three digits, where [0] and [1] come from the chosen animation number and [2] comes from one
	/// digit of wrongShotAnimValues.
	/// </summary>
	public int[] currentShotAnim;
	FielderManager fm;
	CheerGirlAnimation[] cheerGirlAnimScripts;
	UmpireAnim umpireAnimScript;
	BowlerAnimation bowlAnim;
	StumpAnim stumpAnimScript;
	public static AnimationManager instance;
	MatchData md;
	public PlayerAnimation playerAnim;
	GameUI gameUIScript;
	GameSceneUIManager gameSceneUIManager;
	BallMovement ballMove;
	/// <summary>
	/// Only its text digits are used: digit 0 goes with Left and digit 1 goes with Right.
	/// </summary>
	public float wrongShotAnimValues;
	public float[] bothShotAnimValues;
	public OppPlayer oppPlayer;
	PlayerShotSelection playerShot;

	/// <summary>
	/// The instance is set here, so code that reads AnimationManager.instance before this Awake
	/// runs sees null.
	/// </summary>
	void Awake(){
		instance = this;
		playerShot=FindObjectOfType<PlayerShotSelection>();
		fm = FindObjectOfType<FielderManager>();
		cheerGirlAnimScripts = FindObjectsOfType<CheerGirlAnimation>();
		umpireAnimScript = FindObjectOfType<UmpireAnim>();
		bowlAnim = FindObjectOfType<BowlerAnimation>();
		stumpAnimScript = FindObjectOfType<StumpAnim>();
		md = FindObjectOfType<MatchData>();
		gameUIScript = FindObjectOfType<GameUI>();
		gameSceneUIManager = FindObjectOfType<GameSceneUIManager>();
		ballMove = FindObjectOfType<BallMovement>();
	}
		
	/// <summary>
	/// Worked example for Right with z = 23.7 and wrongShotAnimValues = 45: the floor gives 23, so
	/// [0] = 2 and [1] = 3, and nums[1] = '5' gives [2] = 5. Any other button name leaves
	/// currentShotAnim all zero and stores the floored x and z in bothShotAnimValues instead.
	/// </summary>
	public void GetCurrentBallAnimation(int pitchType,int pitchLength,string currentBallButName){
		currentShotAnim = new int[3];
		int animNumFromXml = 0;
		char mulNum = '1';

		// A one-digit value yields a single char, so reading nums[1] for Right needs at least two
		// characters.
		char[] nums=wrongShotAnimValues.ToString().ToCharArray();
		if (currentBallButName.Equals ("Right")) {
			animNumFromXml = Mathf.FloorToInt (currentAnimValues [pitchType].z);
			mulNum = nums [1];

			char[] animValuesDigits = animNumFromXml.ToString ().ToCharArray ();
			for (int i = 0; i < animValuesDigits.Length; i++) {
				currentShotAnim [i] = int.Parse (animValuesDigits [i].ToString ());
			}
			currentShotAnim [2] = int.Parse (mulNum.ToString ());
		} else if (currentBallButName.Equals ("Left")) {
			animNumFromXml = Mathf.FloorToInt (currentAnimValues [pitchType].x);
			mulNum=nums [0];

			char[] animValuesDigits = animNumFromXml.ToString ().ToCharArray ();
			for (int i = 0; i < animValuesDigits.Length; i++) {
				currentShotAnim [i] = int.Parse (animValuesDigits [i].ToString ());
			}
			currentShotAnim [2] = int.Parse (mulNum.ToString ());
		} else {
			bothShotAnimValues = new float[2];
			bothShotAnimValues [0] = Mathf.FloorToInt (currentAnimValues [pitchType].x);
			bothShotAnimValues [1] = Mathf.FloorToInt (currentAnimValues [pitchType].z);
		}
	}

	/// <summary>
	/// Called between balls. Fielders are reset before they are placed for the current batsman's
	/// batting type, and the UI control sprites follow that same type.
	/// </summary>
	public void ResetAllAnimation(){
		fm.ResetAllFielders ();
		fm.SetFielderPosition (md.currentBatsman.battingType);
		gameUIScript.ChangeControlButSprites (md.currentBatsman.battingType);
		for (int i = 0; i < cheerGirlAnimScripts.Length; i++) {
			cheerGirlAnimScripts [i].CheerGirlIdleAnimation ();
		}
		umpireAnimScript.UmpireIdle ();
		bowlAnim.ResetBowlerPosition ();
		stumpAnimScript.PlayIdleStumAnimation ();
		playerAnim.SetPlayerPosition ();
		playerAnim.SetCurrentPlayerSkinColor ();
		// The opposite player takes the skin colour of whichever of the two current players is not
		// batting.
		if (md.currentPlayersAttributes [0].id == md.currentBatsman.id)
			oppPlayer.SetCurrentPlayerSkinColor (md.currentPlayersAttributes [1].skinColor);
		else
			oppPlayer.SetCurrentPlayerSkinColor (md.currentPlayersAttributes [0].skinColor);
		// These flags are cleared so the next delivery starts with no shot registered and no bat
		// contact.
		playerShot.shotPressed = false;
		GameManager.instance.batHit = false;
	}

	/// <summary>
	/// The player's skin colour is applied again after the player object is toggled.
	/// </summary>
	public void BackGroundActive(bool status){
		fm.FielderActive (status);
		fm.oppBatsman.SetActive (status);
		gameSceneUIManager.gameUI.SetActive (status);
		ballMove.gameObject.SetActive (status);
		for (int i = 0; i < gameUIScript.controlButtons.Length; i++) {
			gameUIScript.controlButtons [i].SetActive (status);
		}
		for (int i = 0; i < cheerGirlAnimScripts.Length; i++) {
			cheerGirlAnimScripts [i].gameObject.SetActive (status);
		}
		umpireAnimScript.gameObject.SetActive (status);
		bowlAnim.gameObject.SetActive (status);
		playerAnim.gameObject.SetActive (status);
		playerAnim.SetCurrentPlayerSkinColor ();
	}
}
