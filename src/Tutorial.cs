/*
 * Runs a first-launch guided tutorial on an object that persists across scene loads. Start seeds
 * PlayerPrefs, deletes the friendly squad and contract XML files and loads Customize.
 * GetCurrentSceneData fills parallel per-step arrays (target button, canvas, text, alignments) for
 * the active scene. ShowTutorial walks those steps, dimming the screen around each target and
 * adding a dialogue box, hand icon and skip button. Clicking the target calls IncreaseFocusCount,
 * which advances focusCount, removes the overlay and reloads the step data. In GameScene, Update
 * times each delivery so a step appears mid-ball, and after the match GameSceneExit sets
 * "Tutorial" to 1, which makes Awake discard later instances.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Tutorial : MonoBehaviour {

	//Tutorial Game Objects
	public GameObject tutDialogueBoxPrefab;
	public GameObject tutHandIconPrefab;
	public GameObject tutHideImgPrefab;
	GameObject tutHideImg;	
	GameObject tutHandIcon;
	/// <summary>
	/// Overlay pieces built per step by CreateTutObjects and destroyed together by DestroyTutObj.
	/// </summary>
	GameObject tutDialogueBox;

	Button[] allBut;
	string currentSceneName;

	Vector2 refResol;
	/// <summary>
	/// Parallel arrays indexed by focusCount. GetCurrentSceneData replaces them each time it is
	/// called, so they only ever describe the current scene.
	/// </summary>
	GameObject[] focusObjs;
	string[] tutTxts;
	GameObject[] parentCanVas;
	float[] waitTimes;
	int[] tutDialogueBoxAlignType;
	int[] tutSkipAlignType;
	/// <summary>
	/// Index of the current step within the scene's arrays; reset to 0 on a scene change and
	/// advanced only by IncreaseFocusCount.
	/// </summary>
	int focusCount;
	/// <summary>
	/// UI scale factor computed in GetCustomizeSceneObj and applied to every instantiated overlay
	/// piece and to the cut-out geometry.
	/// </summary>
	float aspRatio;
	IEnumerator showTut;
	int squadSelectionEnterCount;
	SquadSelectionUI squadSelectionUI;

	/// <summary>
	/// Latch so the match-finished dialogue and WaitTime run once even though the check repeats
	/// every frame.
	/// </summary>
	bool matchover;
	public GameObject TaptoContinueBut;
	bool activate;
	/// <summary>
	/// A Start call within the same instance sees this as false, so Start takes the first branch.
	/// </summary>
	bool oneTime;
	bool notedTime;
	/// <summary>
	/// Gate that ShowTutorial polls before showing a step; some scenes set it directly, while in
	/// GameScene only Simulation sets it.
	/// </summary>
	bool playTut;
	bool playSecondball;

	GameObject SkipBut;
	public GameObject tutSkipPrefab;

	string squadXmlPath;
	string contractPlayerPath;

	/// <summary>
	/// Runs before Start, so a finished tutorial never reaches the file deletion or scene load
	/// below.
	/// </summary>
	private void Awake(){
		if (PlayerPrefs.GetInt ("Tutorial") == 1) {
			Destroy (this.gameObject);
		}
	}

	// Use this for initialization
	 void Start () {
		
		PlayerPrefs.SetInt ("Cash", 1000);
		if (Application.platform == RuntimePlatform.Android) {
			squadXmlPath = Path.Combine (Application.dataPath, "Friendly_SquadList.xml");
			contractPlayerPath = Path.Combine (Application.dataPath, "FContractPlayers.xml");
		} else {
			squadXmlPath = Path.Combine (Application.persistentDataPath, "Friendly_SquadList.xml");
			contractPlayerPath = Path.Combine (Application.persistentDataPath, "FContractPlayers.xml");
		}
		if (File.Exists (squadXmlPath)) {
			File.Delete (squadXmlPath);
		}
		if (File.Exists (contractPlayerPath)) {
			File.Delete (contractPlayerPath);
		}
		// Seeds a default player profile only once per install; "DataSet" stays 1 afterwards.
		if (PlayerPrefs.GetInt ("DataSet") == 0) {
			PlayerPrefs.SetString ("MyPlayerName", "FirstName LastName");
			PlayerPrefs.SetInt ("StadiumNo0", 1);
			PlayerPrefs.SetInt ("MyPlayerID", 999);	
			PlayerPrefs.SetInt ("MyPlayerBatPow", 40);	
			PlayerPrefs.SetInt ("MyPlayerBowPow", 40);	
			PlayerPrefs.SetString ("MyPlayerType", "Batsman");
			PlayerPrefs.SetInt ("DataSet", 1);

		}
		if (!oneTime) {
			
			oneTime = true;
			focusCount = 0;
			refResol = new Vector2 (1024, 600);
			// The object must survive the Customize load because the coroutine started below keeps
			// running on it.
			DontDestroyOnLoad (this.gameObject);
			SceneManager.LoadScene ("Customize");
		} 
		else {
			currentSceneName = SceneManager.GetActiveScene ().name;
			GetCurrentSceneData (currentSceneName);

		}


		if(PlayerPrefs.GetInt ("Tutorial") == 0)
		StartCoroutine (GetCustomizeSceneObj ());
	}

	//tutorial objects
	IEnumerator GetCustomizeSceneObj(){

		// LoadScene completes on a later frame, so this polls the active scene name until
		// Customize is actually loaded.
		do
		{
			currentSceneName = SceneManager.GetActiveScene ().name;
			yield return new WaitForEndOfFrame ();
		} while(!currentSceneName.Equals ("Customize"));

		if (currentSceneName.Equals ("Customize")) {
			CustomizeUI custUI = FindObjectOfType<CustomizeUI> ();
			custUI.backBut.SetActive (false);
			custUI.okBut.SetActive (true);
			// Blends the width and height scale ratios against the 1024x600 reference. For
			// example, on 1920x1080 the ratios are 1.875 and 1.8, and a blend value of 0.5 gives
			// 1.8375.
			aspRatio = Mathf.Lerp (Screen.width / refResol.x, Screen.height / refResol.y, CanScaler.scalarVal);
			// The OK button on Customize is routed straight to Mainmenu_QuickPlayBut, which sets
			// up a friendly match and marks the tutorial done.
			custUI.okBut.GetComponent<Button> ().onClick.AddListener (Mainmenu_QuickPlayBut);
			yield return new WaitForEndOfFrame();
		}
	
	}

	// Update is called once per frame
	void Update () {
		CheckGameSceneMatchOver ();
		GameSceneChangeWaitTime ();
			
	}

	void CheckGameSceneMatchOver(){
		if (currentSceneName.Equals ("GameScene")) {
			GameManager gm = FindObjectOfType<GameManager> ();
			if (gm.matchOver) {
				if (!matchover) {
					matchover = true;
					GameSceneMatchFinished ();
					StartCoroutine (WaitTime ());
				}

			}
		}
	}

	void GameSceneChangeWaitTime(){
		if (currentSceneName.Equals ("GameScene")) {
			GameManager gm = FindObjectOfType<GameManager> ();
			BallMovement ballMove = FindObjectOfType<BallMovement> ();
			PlayerShotSelection playerShotSelection = FindObjectOfType<PlayerShotSelection> ();
			// When the batsman is ready for the second tutorial ball, notedTime is cleared so the
			// delivery timer below can fire a second time.
			if (gm.batsmanReady && focusCount == 1 && !playSecondball) {
				Debug.Log ("SSSSSSSSSSSSS");
				playSecondball = true;
				notedTime = false;
			}
			// Starts Simulation once per delivery, as soon as the time since release exceeds the
			// ball's shotStartTime and no shot has been played.
			if (ballMove.ballisBowled && !playerShotSelection.shotPlayed) {
				if (!notedTime) {
					if (Time.time - ballMove.ballStartTime>ballMove.shotStartTime) {
						Debug.Log (".......................");
						notedTime = true;
						StartCoroutine (Simulation ());
					}
				}
			}
		}
	}

	IEnumerator  Simulation(){

		BallMovement ballMove = FindObjectOfType<BallMovement> ();
		ShotMeter shotMeter = FindObjectOfType<ShotMeter> ();
		while (true)
		{
			// Waits until the elapsed time reaches shortPhase[3] plus the mean of shortPhase[3]
			// and shortPhase[4]. With values 1 and 2 that is 1 + 1.5 = 2.5 s after release;
			// setting playTut then releases ShowTutorial.
			if (Time.time - ballMove.ballStartTime >= shotMeter.shortPhase [3] + (shotMeter.shortPhase [3] + shotMeter.shortPhase [4]) / 2) {
				playTut = true;
				yield break;
			} else {
				yield return new WaitForEndOfFrame ();
			}

		}

	}

	IEnumerator WaitTime(){
		// WaitForSeconds uses scaled time, so this delay does not advance while timeScale is 0.
		yield return new WaitForSeconds (1.2f);
		GameManager gm = FindObjectOfType<GameManager> ();
		gm.StopMatchOverCoroutine ();
	}




	public void CreateAlpha(GameObject focusObj){
		
		tutHideImg.SetActive (true);
		// The focus object is moved onto the step's canvas so UpdateOrder can place it above the
		// dimming image.
		focusObj.transform.SetParent (parentCanVas [focusCount].transform);
		Image hideImg = tutHideImg.GetComponent<Image> ();
		hideImg.GetComponent<RectTransform> ().sizeDelta = new Vector2 (Screen.width, Screen.height);
		allBut = FindObjectsOfType<Button> ();
		EnableFocusBut (focusObj);
		Texture2D  tx = new Texture2D (Screen.width, Screen.height);
		// The arithmetic works on a cloned RectTransform, so the real button's anchoredPosition
		// and sizeDelta are never scaled. The clone is destroyed once the mask is drawn.
		RectTransform rect = Instantiate<RectTransform> (focusObj.GetComponent<RectTransform> ());

		rect.anchoredPosition = new Vector2 (rect.anchoredPosition.x * aspRatio, rect.anchoredPosition.y * aspRatio);
		rect.sizeDelta = new Vector2 (rect.sizeDelta.x * aspRatio, rect.sizeDelta.y * aspRatio);
		// Screen-pixel centre of the target: anchor fraction of the screen plus the scaled offset.
		// For anchorMin (0.5,0.5), offset (0,0) and a 1024x600 screen, the centre is (512,300).
		Vector2 uiPos = new Vector2 (rect.anchorMin.x * Screen.width + rect.anchoredPosition.x, rect.anchorMin.y * Screen.height + rect.anchoredPosition.y);
		float widthOffset = 0;
		// Visits every screen pixel, which is Screen.width × Screen.height SetPixel calls per
		// step. Pixels strictly inside the target's rectangle become fully transparent and all
		// others 50% black. A 200x100 target at (512,300) clears x 413–611 and y 251–349.
		for(int x=0;x<Screen.width;x++)
			for (int y = 0; y < Screen.height; y++) {
				if (x > uiPos.x - (widthOffset + rect.rect.width) / 2 && x < uiPos.x + (widthOffset + rect.rect.width) / 2 && y > uiPos.y - (widthOffset + rect.rect.height) / 2 && y < uiPos.y + (widthOffset + rect.rect.height) / 2) {
					tx.SetPixel (x, y, new Color (0.0f, 0.0f, 0.0f, 0f));
				} else {
					tx.SetPixel (x, y, new Color (0.0f, 0.0f, 0.0f, 0.5f));
				}
			}
		Destroy (rect.gameObject);

		tx.Apply ();
        // The pivot at (0.5,0.5) centres the sprite on the hide image, which was just sized to the
        // full screen.
        hideImg.sprite = UnityEngine.Sprite.Create(tx, new UnityEngine.Rect(0,0, tx.width, tx.height), new UnityEngine.Vector2(0.5f, 0.5f));
	}

	/// <summary>
	/// Matches buttons by GameObject name, so every button sharing the target's name stays
	/// clickable. The skip button stays enabled through the name CreateTutObjects gives it, and
	/// every other button found is disabled.
	/// </summary>
	void EnableFocusBut(GameObject focusobj){
		for(int i=0;i<allBut.Length;i++){
			if (allBut[i].gameObject.name.Equals (focusobj.name)) {
				allBut [i].interactable = true;
			} else if (allBut [i].name.Equals ("TutSkip")) {
				allBut [i].interactable = true;
			}
			 else {
				allBut [i].interactable = false;
			}
		}
	}

	public void Destroy_Tut(){
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Tracks scene changes. The first change only sets activate, and only when the new scene is
	/// Customize or activate is still false. A later change to any scene other than Customize marks
	/// the tutorial done and destroys the object. Destroy is deferred to the end of the frame, so
	/// the GameScene setup below still runs.
	/// </summary>
	void SetCurrentSceneData(){
		if (!SceneManager.GetActiveScene ().name.Equals (currentSceneName)) {
			focusCount = 0;
			currentSceneName = SceneManager.GetActiveScene ().name;
			if (!currentSceneName.Equals ("Customize") && activate) {
				GetCurrentSceneData (currentSceneName);
				PlayerPrefs.SetInt ("Tutorial", 1);
				Destroy (this.gameObject);
			}
			else
			activate = true;

              if (currentSceneName.Equals("GameScene"))
              {
                   BowlingManager bowlingManager = FindObjectOfType<BowlingManager>();
                   // Fixes the delivery for the first tutorial ball in GameScene;
                   // GameSceneSecondBall changes it for the second ball.
                   bowlingManager.legSpin[0] = new Vector3(1f, 0f, 0f);
                   bowlingManager.legSpin[1] = new Vector3(0f, 0f, 0f);

              }
         }
    }

	/// <summary>
	/// Configures a custom-mode friendly match with fixed team indices. The local
	/// contractPlayerPath shadows the field, so the paths deleted by GameSceneExit are unaffected.
	/// </summary>
	void Mainmenu_QuickPlayBut(){

		GameMode_UI.gameMode = (int)GameMode.CUSTOM_MODE;
		FriendlyUI.friendly_PlayerTeamIndex = 0;
		FriendlyUI.friendly_OppTeamIndex = 1;
		string contractPlayerPath;	
		if (Application.platform == RuntimePlatform.Android) {
			contractPlayerPath=Path.Combine (Application.dataPath,"FContractPlayers.xml");
			GameMode_UI.squadXmlPath = Path.Combine (Application.dataPath, "Friendly_SquadList.xml");
			SquadManager.tourEnergyXmlPath = Path.Combine (Application.dataPath, "TourEnergy.xml");
		}
		else {
			contractPlayerPath=Path.Combine (Application.persistentDataPath,"FContractPlayers.xml");
			GameMode_UI.squadXmlPath = Path.Combine (Application.persistentDataPath, "Friendly_SquadList.xml");
			SquadManager.tourEnergyXmlPath = Path.Combine (Application.persistentDataPath, "TourEnergy.xml");
		}
		if (File.Exists (GameMode_UI.squadXmlPath)) {
			File.Delete (GameMode_UI.squadXmlPath);
		}
		GameMode_UI.contractXmlPath =contractPlayerPath;
		// Writes an empty contract list only when no file exists, so existing contracts are kept.
		if (!File.Exists (contractPlayerPath)) {
			ContractPlayerListData contractPlayerListData = new ContractPlayerListData ();
			List<ContractPlayer> contractPlayerList = new List<ContractPlayer> ();
			contractPlayerListData.contractPlayerList = contractPlayerList.ToArray ();
			contractPlayerListData.Save (contractPlayerPath);

		}
		// Setting "Tutorial" to 1 here means Awake will discard any tutorial instance created
		// later.
		PlayerPrefs.SetInt ("Tutorial", 1);
		SceneLoad.LoadMethod ("MainMenu", this);
		
	}


	IEnumerator ShowTutorial(){
		int count = 0;
		do {
			if (currentSceneName.Equals ("MainMenu")) {
				MainMenu_UI mainmenuUI = FindObjectOfType<MainMenu_UI> ();
				// On the main menu the Quick Play button's own handler is swapped for
				// Mainmenu_QuickPlayBut.
				focusObjs [count].GetComponent<Button> ().onClick.RemoveListener (mainmenuUI.QuickPlayBut);
				focusObjs [count].GetComponent<Button> ().onClick.AddListener (Mainmenu_QuickPlayBut);
			}

			// Every step adds IncreaseFocusCount to its target, so clicking the highlighted button
			// is what advances the tutorial.
			focusObjs [count].GetComponent<Button> ().onClick.AddListener (IncreaseFocusCount);

			do { 
				yield return new WaitForEndOfFrame ();
			} while(!playTut);

			// The overlay is created before CreateAlpha because CreateAlpha activates the hide
			// image and collects buttons, including the new skip button.
			CreateTutObjects ();
			CreateAlpha (focusObjs [count]);
			tutDialogueBox.transform.GetChild (0).GetComponent<Text> ().text = tutTxts [count];
			SetTutHandPosition ();
			yield return new WaitForSeconds (0.1f);
			// UpdateOrder runs after the short wait. WaitForSeconds uses scaled time, and time is
			// only frozen after this point.
			UpdateOrder ();
			if (currentSceneName.Equals ("GameScene")) {
				Time.timeScale = 0;
			}

			// WaitForEndOfFrame is not scaled, so this polling keeps running while GameScene is
			// paused. On the last step focusCount is not advanced, so this wait does not end by
			// itself.
			while (true) {
				yield return new WaitForEndOfFrame ();
				if (count != focusCount) {
					count = count + 1;
					break;
				} 
			}
			yield return new WaitForEndOfFrame ();
		} while (focusCount < focusObjs.Length);
		
		if (currentSceneName.Equals ("GameScene"))
			playTut = false;
	}



	void IncreaseFocusCount(){
		// Any step other than the last is advanced here. The scene data is reloaded, which in
		// GameScene resets playTut to false, so the next step waits for Simulation on the next
		// ball.
		if (focusCount != focusObjs.Length-1) {
			focusCount++;
			DestroyTutObj ();
			GetCurrentSceneData (currentSceneName);
		} 
		else {
			if (currentSceneName.Equals ("FriendlyMatchSchedule")) {
				LoadGameSceneobj ();
			}
			StopCoroutine (showTut);
			if (currentSceneName.Equals ("GameScene")) {
				DestroyTutObj ();
            }
		}
		// In GameScene, focusCount is 1 both after the first click and after the last one, so both
		// clicks set the second-ball spin and unpause the game.
		if (currentSceneName.Equals ("GameScene") && focusCount == 1) {
			GameSceneSecondBall ();
			Time.timeScale = 1;
		}
	}

	void GameSceneSecondBall(){
		BowlingManager bowlingManager = FindObjectOfType<BowlingManager> ();
		bowlingManager.legSpin [0] = new Vector3 (0, 0, 1);
		bowlingManager.legSpin [1] = new Vector3 (0, 0, 0);
	}

	void DestroyTutObj(){
		Destroy (tutHideImg);
		Destroy (tutDialogueBox);
		Destroy (tutHandIcon);	
		Destroy (SkipBut);
	}
		
	/// <summary>
	/// Later siblings draw over earlier ones. After these moves the dimming image sits behind the
	/// focus object, the dialogue box is above it, and the hand icon is on top. This relies on all
	/// four being children of the step's canvas.
	/// </summary>
	void UpdateOrder(){
		tutHideImg.transform.SetSiblingIndex (parentCanVas [focusCount].transform.childCount - 4);
		tutHandIcon.transform.SetSiblingIndex (parentCanVas [focusCount].transform.childCount - 1);
		focusObjs [focusCount].transform.SetSiblingIndex (parentCanVas [focusCount].transform.childCount - 3);
		tutDialogueBox.transform.SetSiblingIndex (parentCanVas [focusCount].transform.childCount - 2);

	}

	void CreateTutObjects(){
		// Each piece is scaled by aspRatio before being parented to the step's canvas.
		tutHideImg = Instantiate<GameObject> (tutHideImgPrefab);
		tutHandIcon = Instantiate<GameObject> (tutHandIconPrefab);
		tutDialogueBox = Instantiate<GameObject> (tutDialogueBoxPrefab);
		tutDialogueBox.transform.localScale = new Vector3 (aspRatio, aspRatio, 1);
		tutHandIcon.transform.localScale = new Vector3 (aspRatio, aspRatio, 1);
		tutHideImg.transform.SetParent (parentCanVas [focusCount].transform);
		tutHideImg.GetComponent<RectTransform> ().localPosition = Vector3.zero;
		tutHandIcon.transform.SetParent (parentCanVas [focusCount].transform);
		tutDialogueBox.transform.SetParent (parentCanVas [focusCount].transform);
		tutDialogueBox.GetComponent<RectTransform> ().localPosition = Vector3.zero;
		// Alignment type 0 anchors the box to the middle of the right edge and offsets it left by
		// half its width. Any other value anchors it to the top centre and offsets it down by half
		// its height.
		if (tutDialogueBoxAlignType [focusCount] == 0) {
			tutDialogueBox.GetComponent<RectTransform> ().anchorMin = new Vector2 (1,0.5f);
			tutDialogueBox.GetComponent<RectTransform> ().anchorMax = new Vector2 (1,0.5f);
			tutDialogueBox.GetComponent<RectTransform> ().localPosition = tutDialogueBox.GetComponent<RectTransform> ().localPosition - new Vector3 (tutDialogueBox.GetComponent<RectTransform> ().sizeDelta.x / 2, 0, 0);

		} else {
			tutDialogueBox.GetComponent<RectTransform> ().anchorMin = new Vector2 (0.5f,1);
			tutDialogueBox.GetComponent<RectTransform> ().anchorMax = new Vector2 (0.5f,1);
			tutDialogueBox.GetComponent<RectTransform> ().localPosition = tutDialogueBox.GetComponent<RectTransform> ().localPosition - new Vector3 (0, tutDialogueBox.GetComponent<RectTransform> ().sizeDelta.y / 2, 0);

		}

		SkipBut =  Instantiate<GameObject> (tutSkipPrefab);
		// EnableFocusBut keeps a button with this exact name interactable.
		SkipBut.name = "TutSkip";
		SkipBut.transform.localScale = new Vector3 (aspRatio, aspRatio, 1);
		SkipBut.transform.SetParent (parentCanVas [focusCount].transform);
		SkipBut.GetComponent<RectTransform> ().localPosition = Vector3.zero;
		// Type 0 puts the skip button at the bottom-right corner and any other value at the
		// bottom-left, each offset inward and upward by half its size.
		if (tutSkipAlignType [focusCount] == 0) {
			SkipBut.GetComponent<RectTransform> ().anchorMin = new Vector2 (1, 0);
			SkipBut.GetComponent<RectTransform> ().anchorMax = new Vector2 (1, 0);
			SkipBut.GetComponent<RectTransform> ().localPosition =new Vector3(SkipBut.GetComponent<RectTransform>().localPosition.x - SkipBut.GetComponent<RectTransform> ().sizeDelta.x/2 , SkipBut.GetComponent<RectTransform>().localPosition.y + SkipBut.GetComponent<RectTransform> ().sizeDelta.y /2,0);
		} else {
			SkipBut.GetComponent<RectTransform> ().anchorMin = new Vector2 (0, 0);
			SkipBut.GetComponent<RectTransform> ().anchorMax = new Vector2 (0, 0);
			SkipBut.GetComponent<RectTransform> ().localPosition = new Vector3(SkipBut.GetComponent<RectTransform> ().localPosition.x + SkipBut.GetComponent<RectTransform> ().sizeDelta.x/2, SkipBut.GetComponent<RectTransform>().localPosition.y + SkipBut.GetComponent<RectTransform> ().sizeDelta.y /2,0);
		}
		SkipBut.GetComponent<Button> ().onClick.AddListener (GameSceneExit);
		// Starts hidden; CreateAlpha activates it once the mask texture is about to be drawn.
		tutHideImg.SetActive (false);
	}

	void SetTutHandPosition(){
		// Places the hand directly under the target: half the target's height plus half the hand's
		// height, both scaled. With heights 80 and 60 and aspRatio 1.5, that is 60 + 45 = 105
		// units below the target's centre.
		tutHandIcon.transform.position = focusObjs [focusCount].GetComponent<RectTransform> ().position - new Vector3 (0, focusObjs [focusCount].GetComponent<RectTransform> ().sizeDelta.y * aspRatio / 2, 0) - new Vector3 (0, tutHandIcon.GetComponent<RectTransform> ().sizeDelta.y * aspRatio / 2, 0);
	}

	public void GetCurrentSceneData(string sceneName){
		// Scene names not listed fall to default and leave the previous arrays untouched.
		// GameObject.Find only returns active objects, so each target must be active when this
		// runs.
		switch (sceneName) {
		case "MainMenu":
			playTut = true;
			focusObjs = new GameObject[1];
			tutTxts = new string[1];
			waitTimes = new float[1];
			parentCanVas = new GameObject[1];
			tutDialogueBoxAlignType = new int[1];
			tutSkipAlignType = new int[1];
			tutSkipAlignType [0] = 0;
			tutDialogueBoxAlignType [0] = 0;
			waitTimes [0] = 0;
			focusObjs [0] = GameObject.Find ("QuickPlay");
			parentCanVas [0] = GameObject.Find ("Mainmenu_Canvas");
			tutTxts [0] = "To Start a New Match Press Quick Play Button";
			break;
		case "GameMode":
			
			focusObjs = new GameObject[1];
			tutTxts = new string[1];
			parentCanVas = new GameObject[1];
			waitTimes = new float[1];
			tutDialogueBoxAlignType = new int[1];
			tutDialogueBoxAlignType [0] = 0;
			waitTimes [0] = 0;
			focusObjs [0] = GameObject.Find ("Friendly_But");
			parentCanVas [0] = GameObject.Find ("GameModeCanvas");
			tutTxts [0] = "To Start a New Friendly Match Press Friendly Button";
			break;
		case "FriendlyTeamSelect":
			focusObjs = new GameObject[1];
			tutTxts = new string[1];
			parentCanVas = new GameObject[1];
			waitTimes = new float[1];
			tutDialogueBoxAlignType = new int[1];
			tutDialogueBoxAlignType [0] = 1;
			waitTimes [0] = 0;
			focusObjs [0] = GameObject.Find ("Ok_But");
			parentCanVas [0] = GameObject.Find ("Friendly_TeamSelect");
			tutTxts [0] = "Press ok Button To Start Match";
			break;
		case "SquadSelection":
			playTut = true;
			focusObjs = new GameObject[1];
			tutTxts = new string[1];
			parentCanVas = new GameObject[1];
			waitTimes = new float[1];
			tutDialogueBoxAlignType = new int[1];
			tutDialogueBoxAlignType [0] = 0;
			waitTimes [0] = 0;
			tutSkipAlignType = new int[1];
			tutSkipAlignType [0] = 0;
			parentCanVas [0] = GameObject.Find ("SquadSelection_Canvas");

			// The first visit highlights the auction-player button. The count stops at 1, so the
			// second and every later visit highlight the OK button.
			if (squadSelectionEnterCount == 0) {
				tutSkipAlignType [0] = 0;
				squadSelectionEnterCount++;
				focusObjs [0] = GameObject.Find ("BuyActionPlayers_But");
				tutTxts [0] = "Star Player can be Purchased in the Auction Player sections.Press the Auction Player to Purchase Your Star Player. ";
			} else if (squadSelectionEnterCount == 1) {
				tutSkipAlignType [0] = 1;
				focusObjs [0] = GameObject.Find ("Ok_But");
				tutTxts [0] = "To Continue A Match Press Ok Button";
			}
			break;
		case "PlayerPurchase":
			playTut = true;
			focusObjs = new GameObject[3];
			tutTxts = new string[3];
			parentCanVas = new GameObject[3];
			waitTimes = new float[3];
			tutDialogueBoxAlignType = new int[3];
			tutDialogueBoxAlignType = new int[3];
			tutSkipAlignType = new int[3];
			tutSkipAlignType [0] = 0;
			tutSkipAlignType [1] = 0;
			tutSkipAlignType [2] = 0;

			for (int i = 0; i < waitTimes.Length; i++) {
				waitTimes [i] = 0;
				tutDialogueBoxAlignType [i] = 0;
			}
			// Three steps span two canvases: steps 0 and 2 on the auction canvas and step 1 on the
			// purchase canvas.
			focusObjs [0] = GameObject.Find ("Crystal 0");
			focusObjs [1] = GameObject.Find ("OneMatchBut");
			focusObjs [2] = GameObject.Find ("Back_But");
			parentCanVas [0] = GameObject.Find ("BuyAuctionPlayers_Canvas");
			parentCanVas [1] = GameObject.Find ("PlayerPurchaseCanVas");
			parentCanVas [2] = GameObject.Find ("BuyAuctionPlayers_Canvas");
			tutTxts [0] = "Click the card to purchase a New Player";
			tutTxts [1] = "To purchase a Player, Press Ok Button";
			tutTxts [2] = "To Continue a Match Go Further";
			break;


		case "Upgrade":
			playTut = true;
			focusObjs = new GameObject[1];
			tutTxts = new string[1];
			parentCanVas = new GameObject[1];
			waitTimes = new float[1];
			tutDialogueBoxAlignType = new int[1];
			tutDialogueBoxAlignType [0] = 0;
			waitTimes [0] = 0;
			focusObjs [0] = GameObject.Find ("Back_But");
			parentCanVas [0] = GameObject.Find ("Upgrade_Canvas");


			tutTxts [0] = "To Go back Press Back Button";
			break;
		case "FriendlyMatchSchedule":
			playTut = true;

			focusObjs = new GameObject[1];
			tutTxts = new string[1];
			parentCanVas = new GameObject[1];
			waitTimes = new float[1];
			tutDialogueBoxAlignType = new int[1];
			tutDialogueBoxAlignType [0] = 1;
			tutSkipAlignType = new int[1];
			tutSkipAlignType [0] = 1;

			focusObjs [0] = GameObject.Find ("Ok_But");
			parentCanVas [0] = GameObject.Find ("FriendlyMatchSchedule_Canvas");


			tutTxts [0] = " Les's Go and Play your First Match";
			break;
		case "GameScene":
			// Unlike the menu scenes, GameScene steps start hidden; Simulation sets playTut
			// mid-delivery.
			playTut = false;
			focusObjs = new GameObject[2];
			tutTxts = new string[2];
			parentCanVas = new GameObject[2];
			waitTimes = new float[2];
			tutDialogueBoxAlignType = new int[2];
			tutDialogueBoxAlignType [0] = 0;
			tutDialogueBoxAlignType [1] = 1;
			tutSkipAlignType = new int[2];
			tutSkipAlignType [0] = 0;
			tutSkipAlignType [1] = 1;

			// These are the only nonzero waits; waitTimes is filled in but never read.
			waitTimes [0] = 20;
			waitTimes [1] = 20;

			focusObjs [0] = GameObject.Find ("LeftBut");
			focusObjs [1] = GameObject.Find ("RightBut");
			parentCanVas [0] = GameObject.Find ("GameUICanvas");
			parentCanVas [1] = GameObject.Find ("GameUICanvas");
			tutTxts [0] = " To Play a Left Side Ball Press Left Button";
			tutTxts [1] = " To Play a Right Side Ball Press Right Button";

			break;
		default:
			break;
		}

	}

	void GameSceneMatchFinished(){
		// The box is built on the canvas for the current focusCount. It is centred and raised by
		// half its height, and it gets its own Button so a tap anywhere on it leaves the tutorial.
		tutDialogueBox = Instantiate<GameObject> (tutDialogueBoxPrefab);
		tutDialogueBox.transform.localScale = new Vector3 (aspRatio, aspRatio, 1);
		tutDialogueBox.transform.SetParent (parentCanVas [focusCount].transform);
		tutDialogueBox.GetComponent<RectTransform> ().localPosition = Vector3.zero;
		tutDialogueBox.GetComponent<RectTransform> ().anchorMin = new Vector2 (0.5f,0.5f);
		tutDialogueBox.GetComponent<RectTransform> ().anchorMax = new Vector2 (0.5f,0.5f);

		RectTransform rect = tutDialogueBox.GetComponent<RectTransform> ();
		rect.localPosition = rect.localPosition + new Vector3 (0, tutDialogueBox.GetComponent<RectTransform> ().sizeDelta.y / 2, 0);
		tutDialogueBox.transform.GetChild (0).GetComponent<Text> ().text = "             You Played Well !!!            Now you are Ready to Play the Game.              Good Luck !!!";
		tutDialogueBox.AddComponent<Button> ();
		tutDialogueBox.GetComponent<Button> ().onClick.AddListener (GameSceneExit);

		// A second route to GameSceneExit, placed at the box's centre as a child.
		GameObject TapContBut = Instantiate<GameObject> (TaptoContinueBut); 
		TapContBut.transform.SetParent (tutDialogueBox.transform);
		TapContBut.GetComponent<RectTransform> ().localPosition = Vector3.zero;
		TapContBut.GetComponent<RectTransform> ().anchorMin = new Vector2 (0.5f, 0.5f);
		TapContBut.GetComponent<RectTransform> ().anchorMax = new Vector2 (0.5f, 0.5f);
		TapContBut.GetComponent<Button> ().onClick.AddListener (GameSceneExit);


	}

	public void GameSceneExit(){
		// Destroy is deferred to the end of the frame, so the cleanup, forfeit and scene load
		// below still run after Destroy_Tut.
		gameObject.SetActive (false);
		// Removes the squad and contract files at the paths chosen in Start.
		if (File.Exists (squadXmlPath)) {
			File.Delete (squadXmlPath);
		}
		if (File.Exists (contractPlayerPath)) {
			File.Delete (contractPlayerPath);
		}
		PlayerPrefs.SetInt ("Tutorial", 1);
		Destroy_Tut ();
		ForfeitScript fScript = new ForfeitScript ();
		fScript.FriendlyForfeit ();
		SceneManager.LoadScene ("MainMenu");
	}



	void LoadGameSceneobj(){
		// Runs only on the last step of FriendlyMatchSchedule. It resets GameManager.matchStart
		// and stores a fixed bowler id, match format and target score in PlayerPrefs.
		GameManager.matchStart = 0;
		PlayerPrefs.SetInt ("FCurrentBowlerId", 25);
		PlayerPrefs.SetFloat ("FriendlyMatchFormat", 1.0f);
		PlayerPrefs.SetInt ("FTargetScore",12);
	}
}
