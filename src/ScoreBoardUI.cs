/*
 * Fills the in-match scorecard for both teams. Start finds its scene dependencies, loads the squad
 * XML, caches the batsman names and tints the panels. ScoreBoardLoad is then called on each
 * scorecard display. It reloads the XML and refreshes both tables. Batting rows take live values
 * from MatchData when that player is currently batting. ContinueBut closes the card and chooses
 * which screen comes next.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
public class ScoreBoardUI : MonoBehaviour {

	public GameObject[] battingTeamPlayers;//array of gameobject containing all the ui status like playername,runs,fours..etc of the 11 players on the batting team.
	public GameObject[] bowlingTeamPlayers;//similar to battingTeamPlayer array.
	public GameObject[] backgroundImages;
	public Text totalOversTxt,totalRunsTxt,teamNameTxt;

	/// <summary>
	/// Reloaded from disk each time the board opens, so it reflects the last saved stats.
	/// </summary>
	SquadListData squadListData;
	string[] batsmanNames;//contains the names of the 11 batsmans in the current batting team
	BowlingManager bm;
	SaveLoadGameData saveLoadGameData;
	GameSceneUIManager gameSceneUIManager;
	GameManager gm;
	MatchData md;
	PlayerShotSelection playerShot;
	ColorAttribute colorAttri;
	SoundManager sm;

	void Start(){
		
		// One slot per batting row. Index i lines up with squad entry i and UI row i.
		batsmanNames = new string[11];
		bm = FindObjectOfType<BowlingManager> ();
		colorAttri = FindObjectOfType<ColorAttribute> ();
		saveLoadGameData = FindObjectOfType<SaveLoadGameData> ();
		gameSceneUIManager = FindObjectOfType<GameSceneUIManager> ();

		// saveLoadGameData must be found before this call, because its squadXmlPath is read here.
		// GetBatsmanNames depends on the loaded squad.
		XmlLoader ();//Loading the squad PlayerData Xml
		GetBatsmanNames ();
		teamNameTxt.text = FriendlyUI.teamList [GameManager.instance.playerTeamIndex];
		md = FindObjectOfType<MatchData> ();
		gm = FindObjectOfType<GameManager> ();
		playerShot = FindObjectOfType<PlayerShotSelection> ();
		sm = FindObjectOfType<SoundManager> ();
		SetUIcolor ();

	}
	void Update(){
		
	}
	/// <summary>
	/// The over-end sound plays first. The squad XML is then reread so both tables show current
	/// figures.
	/// </summary>
	public void ScoreBoardLoad(){
		sm.PlayOverEndSound ();
		XmlLoader ();
		DisplayBatsmanDetails ();
		DisplayBowlerDetails ();
		// Outside campaign mode, the current batsman id is stored under a key per game mode when
		// an over ends.
		if (playerShot.overEnd && GameMode_UI.gameMode != (int)GameMode.Campaign) {
			//Performing manually on the overend as the scoreboard in loaded before the out so the out players name is not fetched manually
			PlayerPrefs.SetInt("LastOverPlayerIndex"+GameMode_UI.gameMode.ToString(),PlayerPrefs.GetInt(saveLoadGameData.currentBatsmanIdKey));
		}
	}
	/// <summary>
	/// If the file does not exist, the previously loaded data is kept, or an empty instance on the
	/// first call.
	/// </summary>
	void XmlLoader(){
		
		if (squadListData == null) {
			squadListData = new SquadListData ();
		}
		if (System.IO.File.Exists (saveLoadGameData.squadXmlPath)) {
			squadListData = squadListData.Load (saveLoadGameData.squadXmlPath);
		}

	}
	/// <summary>
	/// Bowler data comes from the opponent team or from campaign data, depending on the mode. Then
	/// each row's child objects are filled by index: name with bowling style, overs, maidens, runs,
	/// wickets, economy.
	/// </summary>
	void DisplayBowlerDetails(){
		if (GameMode_UI.gameMode != (int)GameMode.Campaign) {
			saveLoadGameData.GetOppTeamBowlerDetails ();
		} else {
			saveLoadGameData.GetCampaignBowlerDetails ();
		}

		for (int i = 0; i < bowlingTeamPlayers.Length; ++i) {
			for (int j = 0; j < bowlingTeamPlayers [i].transform.childCount; ++j) {
				switch (j) {
				case 0:
					bowlingTeamPlayers [i].transform.GetChild (j).gameObject.GetComponent<Text> ().text = bm.bowlersAttributes [i].playerName+"  ("+bm.bowlingList[bm.GetCurrentBowlerStyle(bm.bowlersAttributes[i].bowlingType)] +")";
					break;
				case 1:
					bowlingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = bm.bowlersList [i].overs.ToString();
					break;
				case 2:
					bowlingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = bm.bowlersList [i].maidens.ToString ();
					break;
				case 3:
					bowlingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = bm.bowlersList [i].runsGave.ToString ();
					break;
				case 4:
					bowlingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = bm.bowlersList [i].wicketsTook.ToString ();
					break;
				case 5:
					bowlingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = MathExtension.BowlerEconomy (bm.bowlersList [i].overs, bm.bowlersList [i].runsGave).ToString ();
					break;
				}
			}
		}
	}
	/// <summary>
	/// Only the first Length - 11 squad entries are scanned. For example, 22 entries gives the
	/// first 11. Each entry is matched by id against the current team. A name with no match stays
	/// null.
	/// </summary>
	void GetBatsmanNames(){
		for (int i = 0; i < squadListData.squadPlayersList.Length - 11; ++i) {
			for (int j = 0; j < saveLoadGameData.currentTeamPlayers.Count; ++j) {
				if (squadListData.squadPlayersList [i].id == saveLoadGameData.currentTeamPlayers[j].id) {
					batsmanNames [i] = saveLoadGameData.currentTeamPlayers[j].playerName;
					break;
				}
			}
		}

	}
	//updating ui for the batting team
	void DisplayBatsmanDetails(){
		// For each row, stats come from the live batsmen array if the id matches there, and
		// otherwise from the saved squad entry.
		for (int i = 0; i < battingTeamPlayers.Length; ++i) {

			SquadPlayer batsman;
			// The value 3 marks the player as not currently batting.
			int currentBatsmanIndex=3;
			for (int k = 0; k < md.currentBatsmans.Length; ++k) {
				if (md.currentBatsmans [k].id == squadListData.squadPlayersList[i].id) {
					currentBatsmanIndex = k;
					break;
				}
			}
			if (currentBatsmanIndex == 3) {
				batsman = squadListData.squadPlayersList [i];
			} else {
				batsman = md.currentBatsmans [currentBatsmanIndex];
			}
			for (int j = 0; j < battingTeamPlayers [i].transform.childCount; ++j) {
				switch (j) {
				case 0:
					battingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = batsmanNames [i];
					break;
				case 1:
					battingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = batsman.batsmanStatus;
					break;
				case 2:
					battingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = batsman.runScored.ToString();
					break;
				case 3:
					battingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = batsman.ballsTaken.ToString();
					break;
				case 4:
					battingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = MathExtension.BatsmanStrikeRate (batsman.runScored, batsman.ballsTaken).ToString();
					break;
				case 5:
					battingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = batsman.four.ToString();
					break;
				case 6:
					battingTeamPlayers [i].transform.GetChild(j).gameObject.GetComponent<Text> ().text = batsman.six.ToString();
					break;
				}
			}
		}
		// Shown as completed overs and balls. For example, 4 overs and 2 balls reads "4.2".
		totalOversTxt.text = md.currentOverCount + "." + md.CurrentOverBallscount;
		totalRunsTxt.text = md.currentScore+"/ "+md.wicketTown;
	}
	/// <summary>
	/// All batting, bowling and background panels get the one color chosen by the game manager's
	/// color index.
	/// </summary>
	void SetUIcolor(){
		for (int i = 0; i < battingTeamPlayers.Length; ++i)
		{
			battingTeamPlayers [i].GetComponent<Image> ().color=colorAttri.uIColor[GameManager.instance.uiColorIndex];
		}
		for (int i = 0; i < bowlingTeamPlayers.Length; ++i)
		{
			bowlingTeamPlayers [i].GetComponent<Image> ().color=colorAttri.uIColor[GameManager.instance.uiColorIndex];
		}
		for (int i = 0; i < backgroundImages.Length; ++i)
		{
			backgroundImages [i].GetComponent<Image> ().color=colorAttri.uIColor[GameManager.instance.uiColorIndex];
		}
	}
	/// <summary>
	/// The checks run in priority order: match over, then paused, then an over ended with a wicket.
	/// Otherwise normal play resumes.
	/// </summary>
	public void ContinueBut(){//the method is triggered using the button in the score board scene
		gameSceneUIManager.scoreCardUI.SetActive (false);
		if (gm.matchOver) {
			gameSceneUIManager.MatchCompledUI ();
		} else if (gm.gamePaused) {
			gameSceneUIManager.gamePauseUI.SetActive (true);
		} else if(playerShot.overEnd && playerShot.playerOut){
			gameSceneUIManager.nextOverUI.SetActive (true);
			gameSceneUIManager.NextOverUI ();
		}
		else {
			// Resuming resets animations, restores the game UI and current match data, then marks
			// the batsman ready.
			AnimationManager.instance.ResetAllAnimation ();
			gameSceneUIManager.gameUI.SetActive (true);
			md.LoadCurrentData ();
			gm.batsmanReady = true;
		}
	} 
}
