/*
 * Keeps a cricket match's live state for one game mode in two stores: the squad XML file, which
 * holds each player's saved batting and bowling figures, and PlayerPrefs keys, which hold the
 * balls of the over in progress and the ids of the batsmen and bowler. Awake picks the mode's key
 * set and file paths, then loads the squad. The first eleven squad entries are the user's side,
 * which the run and over totals read, and the rest are the opposing side, whose wicketsTook gives
 * the wickets down. During play, SetCurrentOverBallsByBall records a ball,
 * SetDataFromPlayerPrefsEachBall and SetBowlerDataForEachBall turn it into new figures, and
 * SaveDatatoXml writes them back. GetTotalRuns and GetWicketsDownCount add the stored over on top
 * of the saved totals, and GetCurrentBatsmanData replays it after a reload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SaveLoadGameData : MonoBehaviour {
  /// <summary>
  /// Loaded squad; index order matters, since entries below teamPlayersCount are read as the
  /// batting side and the rest as the bowling side.
  /// </summary>
  public SquadListData    squadListData;
  public PlayersList_Data playersListData;
  public PlayerCustomNameListData playerCustNameListData;
  private MatchData       md;
  /// <summary>
  /// Split point of the squad list, set to 11 in Awake; loops up to Length minus this cover the
  /// first eleven entries only when the list holds 22.
  /// </summary>
  public  int             teamPlayersCount;
  /// <summary>
  /// Ids of the two batsmen at the crease, slot 0 and slot 1, matching currentPlayerIndexKey by
  /// position.
  /// </summary>
  private int[]           currentPlayerIds;
  /// <summary>
  /// Per-ball value keys of the active mode: slot i holds ball i+1 of the current over as "0" to
  /// "6", "W" or nothing.
  /// </summary>
  private string[]        eachBallsRunsKey;
  /// <summary>
  /// Display twins of the value keys; they may also hold the "-" placeholder written by
  /// ResetCurrentOverBallsByBallText.
  /// </summary>
  private string[]        eachBallsRunsKeyText;
  public  string[]        currentPlayerIndexKey;
  public  string          currentBatsmanIdKey;
  public  string          currentBowlerIdKey;
  /// <summary>
  /// Each mode has its own prefix (F, T, C) so matches in different modes never overwrite each
  /// other's stored over.
  /// </summary>
  public static string[] friendlyBallbyBallRunsKey = {"FBall1Runs", "FBall2Runs", "FBall3Runs", "FBall4Runs", "FBall5Runs", "FBall6Runs"};
  public static string[] friendlyBallbyBallRunsKeyText = {"FBall1RunsText", "FBall2RunsText", "FBall3RunsText", "FBall4RunsText", "FBall5RunsText", "FBall6RunsText"};
  public static string[] tournamentBallbyBallRunsKey = {"TBall1Runs", "TBall2Runs", "TBall3Runs", "TBall4Runs", "TBall5Runs", "TBall6Runs"};
  public static string[] tournamentBallbyBallRunsKeyText = {"TBall1RunsText", "TBall2RunsText", "TBall3RunsText", "TBall4RunsText", "TBall5RunsText", "TBall6RunsText"};
  public static string[] campaignBallbyBallRunsKey = {"CBall1Runs", "CBall2Runs", "CBall3Runs", "CBall4Runs", "CBall5Runs", "CBall6Runs"};
  public static string[] campaignBallbyBallRunsKeyText = {"CBall1RunsText", "CBall2RunsText", "CBall3RunsText", "CBall4RunsText", "CBall5RunsText", "CBall6RunsText"};
  /// <summary>
  /// Buffer returned by GetCurrentOverBallsByBall; every caller gets this same array, sized in
  /// Awake to md.totalBallPerOver.
  /// </summary>
  private string[]        ballsbyBall;
  public  string          squadXmlPath;
  public  string          fileName;
  private BowlingManager bm;
  public string     pointsTablexmlPath;
  public static string[] friendlyCurrentPlayerIndexKey     = { "FcurrentPlayer1Index", "FcurrentPlayer2Index" };
  public static string[] tournamentCurrentPlayerIndexKey   = { "TcurrentPlayer1Index", "TcurrentPlayer2Index" };
  public static string[] campaignCurrentPlayerIndexKey 	   = { "CcurrentPlayer1Index", "CcurrentPlayer2Index" };
  public	 List<Player>  currentTeamPlayers                = new List<Player>();
  public	 List<Player>  oppTeamPlayers                    = new List<Player>();
  public     string		  highScoreXmlPath;
  public 	 string 	  playerCustNameXmlPath;
  public     string        tourEnergyXmlPath;
  public     string        tourContractPlayerPath;
  private 	 TourPlayerEnergyListData tourEnergyListData;
  public  ContractPlayerListData tourContractPlayersListData;
  public 	 PlayerAnimation playerAnim;
  /// <summary>
  /// Set in SetDataFromPlayerPrefsEachBall to the squad index of the batsman on strike.
  /// </summary>
  public 		int bowlerInd;

  /// <summary>
  /// Order matters here. The key set must be picked before the campaign reset and before
  /// SetCurrentBatsmankey. Paths must be set before any file is loaded.
  /// </summary>
  private void Awake () {
	// These empty arrays and null id keys stay in place only if the mode matches none of the three
	// branches below.
	eachBallsRunsKey       = new string[6];
	eachBallsRunsKeyText   = new string[6];
	currentPlayerIndexKey  = new string[2];
	md = FindObjectOfType<MatchData>();
	bm = FindObjectOfType<BowlingManager>();


	currentPlayerIds = new int[2];
	if (GameMode_UI.gameMode == (int)GameMode.CUSTOM_MODE) {
	  fileName               = "Friendly_SquadList.xml";
	  // The fields now point at the shared static arrays.
	  eachBallsRunsKey       = friendlyBallbyBallRunsKey;
	  eachBallsRunsKeyText   = friendlyBallbyBallRunsKeyText;
	  currentPlayerIndexKey  = friendlyCurrentPlayerIndexKey;
	  currentBatsmanIdKey    = "FcurrentBatsmanId";
	  currentBowlerIdKey     = "FCurrentBowlerId";
	} else if (GameMode_UI.gameMode == (int)GameMode.Campaign) {
	  fileName               = "CamPaign_SquadList.xml";
	  eachBallsRunsKey       = campaignBallbyBallRunsKey;
	  eachBallsRunsKeyText   = campaignBallbyBallRunsKeyText;
	  currentPlayerIndexKey  = campaignCurrentPlayerIndexKey;
	  currentBatsmanIdKey    = "CcurrentBatsmanId";
	  currentBowlerIdKey     = "CCurrentBowlerId";
	  // Campaign clears any stored over and crease keys on every Awake, before
	  // SetCurrentBatsmankey rebuilds them from the squad file.
	  DeleteAllThePlayerPrefsKey_Match();
	} else if (GameMode_UI.gameMode == (int)GameMode.TOUR_MODE) {
	  fileName               = "Tournament_SquadList.xml";
	  eachBallsRunsKey       = tournamentBallbyBallRunsKey;
	  eachBallsRunsKeyText   = tournamentBallbyBallRunsKeyText;
	  currentPlayerIndexKey  = tournamentCurrentPlayerIndexKey;
	  currentBatsmanIdKey    = "TcurrentBatsmanId";
	  currentBowlerIdKey     = "TCurrentBowlerId";
	}
    // CHECK THE PLATFORM
	if (Application.platform == RuntimePlatform.Android) {
	  // Android builds keep all six files under dataPath; other platforms use persistentDataPath.
	  squadXmlPath   = Path.Combine(Application.dataPath, fileName);
	  pointsTablexmlPath   = Path.Combine(Application.dataPath, "PointsTable.xml");
	  highScoreXmlPath =  Path.Combine(Application.dataPath, "TourHighScore.xml");
	  playerCustNameXmlPath =  Path.Combine(Application.dataPath, "PlayerCustomName.xml");
	  tourEnergyXmlPath = Path.Combine(Application.dataPath,"TourEnergy.xml");
	  tourContractPlayerPath = Path.Combine(Application.dataPath,"TContractPlayers.xml");
	} else {
	  squadXmlPath   = Path.Combine(Application.persistentDataPath, fileName);
	  pointsTablexmlPath   = Path.Combine(Application.persistentDataPath, "PointsTable.xml");
	  highScoreXmlPath = Path.Combine(Application.persistentDataPath, "TourHighScore.xml");
	  playerCustNameXmlPath = Path.Combine(Application.persistentDataPath, "PlayerCustomName.xml");
	  tourEnergyXmlPath = Path.Combine(Application.persistentDataPath,"TourEnergy.xml");
	  tourContractPlayerPath = Path.Combine(Application.persistentDataPath,"TContractPlayers.xml");
	}
	if (GameMode_UI.gameMode == (int)GameMode.Campaign) {
	  SetCurrentBatsmankey();
	}
	teamPlayersCount   = 11;
	LoadDataFromXml();
	// Sized after LoadDataFromXml, so md must already be found and hold its balls-per-over count.
	ballsbyBall        = new string[md.totalBallPerOver];
  }

  // Use this for initialization
  private void Start () {}

  /// <summary>
  /// Leaves the previously loaded energy data untouched when the file does not exist.
  /// </summary>
  private void LoadEnergyXml()
  {
	if (File.Exists (tourEnergyXmlPath)) {
	  if (tourEnergyListData == null) {
		tourEnergyListData = new TourPlayerEnergyListData ();
	  }
	
	  tourEnergyListData = tourEnergyListData.Load (tourEnergyXmlPath);
	}
  }
  /// <summary>
  /// Rewrites the energy file without the given player id. If the id is not present, the file is
  /// saved unchanged; with no energy file there is nothing to remove.
  /// </summary>
  private void RemoveContractOverPlayerEnergyData(int playerId)
  {
	LoadEnergyXml ();
	if (tourEnergyListData == null) {
	  return;
	}
	List<TourPlayerEnergy> remainingEnergyList = new List<TourPlayerEnergy> ();

	// Keeps every entry whose id differs, so duplicates of the removed id all go.
	for (int i = 0; i < tourEnergyListData.tourPlayerEnergyList.Length; i++) {
	  if (tourEnergyListData.tourPlayerEnergyList[i].id != playerId) {
		remainingEnergyList.Add (tourEnergyListData.tourPlayerEnergyList[i]);
	  }
	}

	tourEnergyListData.tourPlayerEnergyList = remainingEnergyList.ToArray ();
	File.Delete(tourEnergyXmlPath);
	tourEnergyListData.Save (tourEnergyXmlPath);

  }
  /// <summary>
  /// Unlike LoadEnergyXml, this loads with no existence check, so a missing contract file is left
  /// to ContractPlayerListData.Load.
  /// </summary>
  private void LoadTourContractPlayer()
  {
	if (tourContractPlayersListData == null) {
	  tourContractPlayersListData = new ContractPlayerListData ();
	}
	  
	  tourContractPlayersListData = tourContractPlayersListData.Load (tourContractPlayerPath);

  }
  /// <summary>
  /// At the end of a tournament match, takes one match off the contract of each batting-side player
  /// under contract, then drops contracts that reach zero. Example: a period of 1 becomes 0, is
  /// saved, and DeleteContractOverPlayers then removes the player and the player's energy entry.
  /// </summary>
  public void TourMatchOverReducesContractPeriod()
  {
	LoadTourContractPlayer ();
	for (int i = 0; i < squadListData.squadPlayersList.Length - teamPlayersCount; i++) {
	  for (int j = 0; j < tourContractPlayersListData.contractPlayerList.Length; j++) {
		if (squadListData.squadPlayersList [i].id == tourContractPlayersListData.contractPlayerList [j].id) {
		  // Clamped to 0..15, so a period already at 0 stays 0 and a period above 15 drops to 15.
		  tourContractPlayersListData.contractPlayerList [j].contractPeriod = Mathf.Clamp (tourContractPlayersListData.contractPlayerList [j].contractPeriod - 1, 0, 15);
		}
	  }
	}
	// The file is deleted and rewritten whole rather than edited in place.
	File.Delete (tourContractPlayerPath);
	tourContractPlayersListData.Save (tourContractPlayerPath);
	// Reloads from the file just saved, so the removal works on the decremented periods.
	DeleteContractOverPlayers ();
  }

  private void DeleteContractOverPlayers()
  {
	LoadTourContractPlayer ();
	List<ContractPlayer> contractPlayer = new List<ContractPlayer> ();

	for (int i = 0; i < tourContractPlayersListData.contractPlayerList.Length; i++) {
	  // Players at zero are left out of the rewritten list, and each one also triggers a rewrite
	  // of the energy file.
	  if (tourContractPlayersListData.contractPlayerList[i].contractPeriod != 0) {
		contractPlayer.Add (tourContractPlayersListData.contractPlayerList[i]);
	  } else {
		RemoveContractOverPlayerEnergyData (tourContractPlayersListData.contractPlayerList [i].id);
	  }
	}

	tourContractPlayersListData.contractPlayerList = contractPlayer.ToArray ();
	File.Delete (tourContractPlayerPath);
	tourContractPlayersListData.Save (tourContractPlayerPath);
  }


  /// <summary>
  /// Campaign only: rebuilds the crease keys from the squad file by writing, in squad order, the
  /// ids of batting-side entries marked "NotOut" into the two index keys, then puts the first of
  /// them on strike. It expects at most two such entries, since a third would run past the two
  /// keys.
  /// </summary>
  private void SetCurrentBatsmankey () {
	squadListData = new SquadListData ();
	squadListData = squadListData.Load (squadXmlPath);
	int         k = 0;
	for (int i = 0; i < squadListData.squadPlayersList.Length - 11; i++) {
	  if (squadListData.squadPlayersList[i].batsmanStatus.Equals ("NotOut")) {
		PlayerPrefs.SetInt (currentPlayerIndexKey[k], squadListData.squadPlayersList[i].id);
		k++;
	  }
	}
	// If no "NotOut" entry was found, index key 0 was cleared in Awake and GetInt returns 0, so
	// the batsman key becomes 0.
	PlayerPrefs.SetInt(currentBatsmanIdKey, PlayerPrefs.GetInt(currentPlayerIndexKey [0]));
  }

  /// <returns>The total runs.</returns>
  public int GetTotalRuns () {
	int totalRuns = 0;
	for (int i = 0; i < squadListData.squadPlayersList.Length - teamPlayersCount; i++) {
	  totalRuns += squadListData.squadPlayersList[i].runScored;
	}

	// With no balls bowled in this over the stored keys are ignored, even if some remain.
	if (md.CurrentOverBallscount != 0) {
	  try
	  {
		for (int i = 0; i < md.totalBallPerOver; i++) {
		  if (PlayerPrefs.HasKey(eachBallsRunsKey[i]))
		  {
			if (PlayerPrefs.GetString(eachBallsRunsKey[i]).Equals("W"))
			{
			  continue;
			}else if(PlayerPrefs.GetString(eachBallsRunsKey[i]).Equals(string.Empty))
			{
			  continue;
			}
			else
			{
			  // A value that is not a number throws here; the catch logs it and the runs summed up
			  // to that ball are still returned.
			  totalRuns += int.Parse(PlayerPrefs.GetString(eachBallsRunsKey[i]));
			}
		  }
		}
	  }
	  catch (Exception e)
	  {
		Debug.Log(e);
	  }
	}
	return totalRuns;
  }

  /// <summary>
  /// Adds to score only the ball at slot CurrentOverBallscount minus one. Example: score 50,
  /// CurrentOverBallscount 3 and slot 2 holding "4" give 54; a count of 0 matches no slot and
  /// returns score unchanged.
  /// </summary>
  public int SetTotalRuns(int score)
  {
	try {
	  for (int i = 0; i < md.totalBallPerOver; i++) {
		if (i == md.CurrentOverBallscount - 1) {
		  if (PlayerPrefs.GetString (eachBallsRunsKey [i]).Equals ("W")) {
			continue;
		  } else if (PlayerPrefs.GetString (eachBallsRunsKey [i]).Equals (string.Empty)) {
			continue;
		  } else {
			score += int.Parse (PlayerPrefs.GetString (eachBallsRunsKey [i]));
		  }
		}
	  }
	} catch (Exception e) {
	  Debug.Log (e);
	}	
	return score;
  }

  /// <summary>
  /// Reads the display keys, not the value keys. These are parsed with no catch, so a non-number
  /// other than the "-" placeholder there throws to the caller.
  /// </summary>
  public int GetCurrentOverRuns () {
	int currentOverRuns = 0;
	for (int i = 0; i < md.totalBallPerOver; i++) {
	  if (PlayerPrefs.HasKey (eachBallsRunsKeyText [i])) {
		if (PlayerPrefs.GetString (eachBallsRunsKeyText [i]).Equals ("W")) {
		  continue;
		} else if (PlayerPrefs.GetString (eachBallsRunsKeyText [i]).Equals (string.Empty) || PlayerPrefs.GetString (eachBallsRunsKeyText [i]).Equals ("-")) {
		  continue;
		} else {
		  currentOverRuns += int.Parse (PlayerPrefs.GetString (eachBallsRunsKeyText [i]));
		}
	  }
	}
	return currentOverRuns;
  }

  /// <summary>
  /// Wickets taken by the bowling side's saved figures plus each "W" stored for the current over,
  /// when any ball of it has been bowled.
  /// </summary>
  public int GetWicketsDownCount () {
	int wicketsDownCount = 0;
	for (int i = teamPlayersCount; i < squadListData.squadPlayersList.Length; i++) {
	  wicketsDownCount += squadListData.squadPlayersList[i].wicketsTook;
	}

	if (md.CurrentOverBallscount != 0) {
	  for (int i = 0; i < md.totalBallPerOver; i++) {
		if (PlayerPrefs.HasKey (eachBallsRunsKey[i])) {
		  if (PlayerPrefs.GetString (eachBallsRunsKey[i]).Equals ("W")) {
			wicketsDownCount++;
		  }
		}
	  }
	}
	return wicketsDownCount;
  }

  /// <summary>
  /// Loads the squad on demand when Awake has not run yet; if the file is missing, the new empty
  /// data object is used as it stands.
  /// </summary>
  public float GetOversCount () {
	if (squadListData == null) {
	  squadListData = new SquadListData();
	  if (File.Exists(squadXmlPath))
	  {
		squadListData = squadListData.Load(squadXmlPath);
	  }
	}
	int     ballsTaken = 0;
	for (int i = 0; i < squadListData.squadPlayersList.Length - teamPlayersCount; i++) {
	  ballsTaken += squadListData.squadPlayersList[i].ballsTaken;
	}

	// The summed balls faced by the batting side are turned into an overs value by
	// MathExtension.BallsToOver.
	return MathExtension.BallsToOver (ballsTaken);
  }

  /// <summary>
  /// Counts the stored balls of the current over, by key presence only, and converts that count the
  /// same way as GetOversCount.
  /// </summary>
  public float SetOversCount()
  {
	int ballsLength = 0;
	for (int i = 0; i < md.totalBallPerOver; i++) {
	  if (PlayerPrefs.HasKey (eachBallsRunsKey[i])) {
		ballsLength++;
	  }
	}
	return MathExtension.BallsToOver (ballsLength);
  }

  public string[] GetCurrentOverBallsByBall () {

	// Slots with no display key keep whatever an earlier call put there, since the buffer is
	// reused.
	for (int i = 0; i < md.totalBallPerOver; i++) {
	  if (PlayerPrefs.HasKey (eachBallsRunsKeyText[i])) {
		ballsbyBall[i] = PlayerPrefs.GetString (eachBallsRunsKeyText[i]);
	  }
	}
	return ballsbyBall;
  }

  /// <summary>
  /// Counts stored balls of the current over by value-key presence, whatever their content.
  /// </summary>
  public int GetCurrentOverBallsByBallKeyExists () {
	int balls = 0;
	for (int i = 0; i < md.totalBallPerOver; i++) {
	  if (PlayerPrefs.HasKey (eachBallsRunsKey[i])) {
		balls ++;
	  }
	}

	return balls;
  }

  /// <summary>
  /// Writes the ball to slot CurrentOverBallscount minus one in both key sets, so
  /// md.CurrentOverBallscount must already count this ball. Counts outside 1 to 6 write nothing.
  /// </summary>
  public void SetCurrentOverBallsByBall (string run) {
	switch (md.CurrentOverBallscount) {
	  case 1:
		PlayerPrefs.SetString (eachBallsRunsKey[0], run);
		PlayerPrefs.SetString (eachBallsRunsKeyText[0], run);
		break;
	  case 2:
		PlayerPrefs.SetString (eachBallsRunsKey[1], run);
		PlayerPrefs.SetString (eachBallsRunsKeyText[1], run);
		break;
	  case 3:
		PlayerPrefs.SetString (eachBallsRunsKey[2], run);
		PlayerPrefs.SetString (eachBallsRunsKeyText[2], run);
		break;
	  case 4:
		PlayerPrefs.SetString (eachBallsRunsKey[3], run);
		PlayerPrefs.SetString (eachBallsRunsKeyText[3], run);
		break;
	  case 5:
		PlayerPrefs.SetString (eachBallsRunsKey[4], run);
		PlayerPrefs.SetString (eachBallsRunsKeyText[4], run);
		break;
	  case 6:
		PlayerPrefs.SetString (eachBallsRunsKey[5], run);
		PlayerPrefs.SetString (eachBallsRunsKeyText[5], run);
		break;
	}
  }

  /// <summary>
  /// Replays the stored balls of this over onto the two batsmen to rebuild the striker and the live
  /// figures. With no wickets yet, the openers are the first two squad entries, and the balls of
  /// a first over replay from the first of them.
  /// </summary>
  public SquadPlayer[] GetCurrentBatsmanData () {
	int             strikerSlot              = 0;
	SquadPlayer[]   currentBatsmans          = new SquadPlayer[2];
	int             strikerId                = 0;
	int             nonStrikerId             = 0;
	// The wicket count includes any "W" in the stored over, so one wicket in the current over
	// already takes the else branch.
	int             wicketsCount             = GetWicketsDownCount ();
	if (wicketsCount == 0) {
	  for (int i = 0; i < currentPlayerIds.Length; i++) {
		currentPlayerIds[i] = squadListData.squadPlayersList[i].id;
		// Existing index keys are kept, so a restored match keeps its saved openers.
		if (!PlayerPrefs.HasKey(currentPlayerIndexKey[i])) {
		  PlayerPrefs.SetInt(currentPlayerIndexKey[i], currentPlayerIds[i]);
		}
	  }
	  if (!PlayerPrefs.HasKey(currentBatsmanIdKey)) {
		PlayerPrefs.SetInt(currentBatsmanIdKey, currentPlayerIds[0]);
	  }
	  // If the over already has a first ball, the replay starts from opener 0; otherwise the saved
	  // batsman key picks the striker.
	  if (PlayerPrefs.HasKey(eachBallsRunsKey[0]) || PlayerPrefs.GetInt(currentPlayerIndexKey[0]) == PlayerPrefs.GetInt(currentBatsmanIdKey)) {
		strikerId = currentPlayerIds[0];
		nonStrikerId = currentPlayerIds[1];
	  } else {
		strikerId = currentPlayerIds[1];
		nonStrikerId = currentPlayerIds[0];
	  }
	} else {
	  for (int i = 0; i < currentPlayerIds.Length; i++) {
		currentPlayerIds[i] = PlayerPrefs.GetInt(currentPlayerIndexKey[i]);
		// A slot whose id matches the batsman key is the striker; the other slot becomes the
		// non-striker.
		if (currentPlayerIds[i] == PlayerPrefs.GetInt(currentBatsmanIdKey)) {
		  strikerId = PlayerPrefs.GetInt(currentPlayerIndexKey[i]);
		} else {
		  nonStrikerId = PlayerPrefs.GetInt(currentPlayerIndexKey[i]);
		}
	  }
	}

	// A nonzero mode-specific last-over id, written on a wicket outside campaign, overrides the
	// striker; the non-striker is then the other index key.
	if (PlayerPrefs.GetInt ("LastOverPlayerIndex" + GameMode_UI.gameMode.ToString ()) != 0) {
	  strikerId = PlayerPrefs.GetInt ("LastOverPlayerIndex" + GameMode_UI.gameMode.ToString ());
	  Debug.Log(strikerId);
	  if (PlayerPrefs.GetInt (currentPlayerIndexKey [0]) == strikerId) {
		nonStrikerId = PlayerPrefs.GetInt (currentPlayerIndexKey [1]);
	  } else {
		nonStrikerId = PlayerPrefs.GetInt (currentPlayerIndexKey [0]);

	  }
	}

	GetcurrentBatsmanName ();

	// Slots whose id is not found in the squad keep their earlier contents, which here is null.
	currentBatsmans = GetCurrentBatsmans (currentBatsmans);
	for (int i = 0; i < md.totalBallPerOver; i++) {
	  if (PlayerPrefs.HasKey (eachBallsRunsKey[i])) {
		for (int j = 0; j < currentBatsmans.Length; j++) {

		  // Finds the array slot of the striker for this ball; it is looked up again on each ball
		  // because odd runs swap strike.
		  if (currentBatsmans[j].id == strikerId) {
			Debug.Log("A");
			PlayerPrefs.SetInt (currentBatsmanIdKey, strikerId);
			strikerSlot = j;
		  }
		}
		for (int j = 0; j < squadListData.squadPlayersList.Length - teamPlayersCount; j++) {
		  if (strikerId == squadListData.squadPlayersList[j].id) {
			// Each ball's figures are computed from the striker's saved squad values plus this
			// ball.
			currentBatsmans[strikerSlot].ballsTaken = squadListData.squadPlayersList[j].ballsTaken + 1;
			int tempInd = 0;
			switch (PlayerPrefs.GetString (eachBallsRunsKey [i])) {
			  case "0":
				break;

			  case "1":
				// Odd runs (1 and 3) swap strike for the next replayed ball. Example: openers 5
				// and 7 with 5 on strike and an over of "1", "4": 5 gets one run, then 7 gets four
				// runs and a four, and the key ends on 7.
				currentBatsmans[strikerSlot].runScored = squadListData.squadPlayersList[j].runScored + 1;
				tempInd = strikerId;
				strikerId = nonStrikerId;
				nonStrikerId = tempInd;
				break;

			  case "2":
				currentBatsmans[strikerSlot].runScored = squadListData.squadPlayersList[j].runScored + 2;
				break;

			  case "3":
				currentBatsmans[strikerSlot].runScored = squadListData.squadPlayersList[j].runScored + 3;
				tempInd = strikerId;
				strikerId = nonStrikerId;
				nonStrikerId = tempInd;
				break;

			  case "4":
				currentBatsmans[strikerSlot].runScored = squadListData.squadPlayersList[j].runScored + 4;
				currentBatsmans[strikerSlot].four = squadListData.squadPlayersList[j].four + 1;
				Debug.Log(squadListData.squadPlayersList[j].runScored);
				break;

			  case "W":
				break;

			  case "6":
				currentBatsmans[strikerSlot].runScored = squadListData.squadPlayersList[j].runScored + 6;
				currentBatsmans[strikerSlot].six = squadListData.squadPlayersList[j].six + 1;
				break;
			}
			break;
		  }
		}
	  }
	}

	// Stores the striker after the last replayed ball, including any final swap, while strikerSlot
	// still points at the batsman who faced that ball.
	PlayerPrefs.SetInt (currentBatsmanIdKey, strikerId);
	md.currentBatsmasnSqudData = currentBatsmans[strikerSlot];
	return currentBatsmans;

  }

  public int GetSixMatchCount()
  {
	int sixInInnings = 0;
	for (int i = 0; i < squadListData.squadPlayersList.Length -teamPlayersCount; i++) {
	  sixInInnings+= squadListData.squadPlayersList [i].six;
	}

	return sixInInnings;
  }

  /// <summary>
  /// Restores the current bowler's figures: finds the bowler by the saved id anywhere in the squad,
  /// then adds each stored ball of the over as one more ball bowled and its runs or wicket. With no
  /// saved bowler id, the argument is returned as passed.
  /// </summary>
  public SquadPlayer GetCurrentBowlerData (SquadPlayer currentBowler) {
	if (PlayerPrefs.HasKey (currentBowlerIdKey)) {
	  for (int i = 0; i < squadListData.squadPlayersList.Length; i++) {
		if (squadListData.squadPlayersList[i].id == PlayerPrefs.GetInt (currentBowlerIdKey)) {
		  currentBowler = squadListData.squadPlayersList[i];
		}
	  }
	  for (int i = 0; i < md.totalBallPerOver; i++) {
		if (PlayerPrefs.HasKey (eachBallsRunsKey[i])) {
		  // Unlike the batsman replay, these totals build on the bowler's own running fields, so
		  // each stored ball adds to the last.
		  int currentBalls = MathExtension.CalculateBallsBowled (currentBowler.overs) + 1;
		  currentBowler.overs = MathExtension.BallsToOver (currentBalls);
		  switch (PlayerPrefs.GetString (eachBallsRunsKey[i])) {
			case "0":
			  break;

			case "1":
			  currentBowler.runsGave = currentBowler.runsGave + 1;
			  break;

			case "2":
			  currentBowler.runsGave = currentBowler.runsGave + 2;
			  break;

			case "3":
			  currentBowler.runsGave = currentBowler.runsGave + 3;
			  break;

			case "4":
			  currentBowler.runsGave = currentBowler.runsGave + 4;
			  break;

			case "W":
			  currentBowler.wicketsTook = currentBowler.wicketsTook + 1;
			  break;

			case "6":
			  currentBowler.runsGave = currentBowler.runsGave + 6;
			  break;
		  }
		}
	  }
	}

	return currentBowler;
  }

  /// <summary>
  /// Publishes the short display names and Player attributes of the two batsmen to md, and sets
  /// md.currentBatsman to whichever of them matches the batsman key. Example: "Ravi Kumar" becomes
  /// "R Kumar". A name with no space, or starting with a space, would throw.
  /// </summary>
  public void GetcurrentBatsmanName () {
	string[] currentBatsmansName = new string[2];
	Player[] currentBatsmanAttr = new Player[2];

	for (int i = 0; i < currentTeamPlayers.Count; i++) {
	  if (currentTeamPlayers[i].id == currentPlayerIds[0]) {
		string[] pname = currentTeamPlayers[i].playerName.Split(" ".ToCharArray());
		currentBatsmansName[0] = pname[0][0].ToString()+" "+pname[1];
		currentBatsmanAttr[0] = currentTeamPlayers[i];
		  if (currentTeamPlayers[i].id == PlayerPrefs.GetInt(currentBatsmanIdKey)) {
			md.currentBatsman = currentTeamPlayers [i];
		  }
	  } else if (currentTeamPlayers[i].id == currentPlayerIds[1]) {
		string[] pname = currentTeamPlayers[i].playerName.Split(" ".ToCharArray());
		currentBatsmansName[1] = pname[0][0].ToString()+" "+pname[1];
		currentBatsmanAttr[1] = currentTeamPlayers[i];
		if (currentTeamPlayers[i].id == PlayerPrefs.GetInt(currentBatsmanIdKey)) {
		  md.currentBatsman = currentTeamPlayers [i];
		}
	  }
	}
	// A batsman not found in currentTeamPlayers leaves a null name and null attributes in that
	// slot.
	md.currentBatsmansName = currentBatsmansName;
	md.currentPlayersAttributes = currentBatsmanAttr;
  }

  /// <summary>
  /// Fills slot 0 and slot 1 with the squad entries whose ids match currentPlayerIds; a slot with
  /// no match keeps what was passed in.
  /// </summary>
  private SquadPlayer[] GetCurrentBatsmans (SquadPlayer[] curPlayers) {
	for (int i = 0; i < squadListData.squadPlayersList.Length; i++) {
	  if (squadListData.squadPlayersList[i].id == currentPlayerIds[0]) {
		curPlayers[0] = squadListData.squadPlayersList[i];
	  } else if (squadListData.squadPlayersList[i].id == currentPlayerIds[1]) {
		curPlayers[1] = squadListData.squadPlayersList[i];
	  }
	}
	return curPlayers;
  }
  
  /// <summary>
  /// Applies the latest stored ball, at slot CurrentOverBallscount minus one, to the striker: one
  /// more ball faced, runs and boundary counts from the saved squad values, and a strike swap on 1
  /// or 3. It then stores the new striker and refreshes md's batsman fields.
  /// </summary>
  public SquadPlayer[] SetDataFromPlayerPrefsEachBall (SquadPlayer[] currentPlayers) {
	int strikerId = 0;
	int nonStrikerId = 0;
	for (int i = 0; i < currentPlayerIds.Length; i++) {
	  if (PlayerPrefs.GetInt(currentPlayerIndexKey[i]) == PlayerPrefs.GetInt(currentBatsmanIdKey)) {
		strikerId = PlayerPrefs.GetInt(currentPlayerIndexKey[i]);
	  } else {
		nonStrikerId = PlayerPrefs.GetInt(currentPlayerIndexKey[i]);
	  }
	}

	GetcurrentBatsmanName ();

	int     strikerSlot = 0;
	for (int i = 0; i < currentPlayers.Length; i++) {
	  if (currentPlayers[i].id == strikerId) {
		strikerSlot = i;
		PlayerPrefs.SetInt (currentBatsmanIdKey, strikerId);
	  }
	}
	// Only the batting side is searched; if the striker id is not found there, currentPlayers
	// comes back unchanged.
	for (int i = 0; i < squadListData.squadPlayersList.Length - teamPlayersCount; i++) {
	  if (strikerId == squadListData.squadPlayersList[i].id) {
		bowlerInd = i;
		currentPlayers[strikerSlot] = squadListData.squadPlayersList[i];
		currentPlayers[strikerSlot].ballsTaken = squadListData.squadPlayersList[i].ballsTaken + 1;
		int tempInd = 0;
		switch (PlayerPrefs.GetString (eachBallsRunsKey [md.CurrentOverBallscount - 1])) {
		  case "0":
			break;

		  case "1":
			// Milestones are checked against the runs before this ball, so they flag the ball that
			// crosses the mark.
			CheckPlayerfiftyAndHundred (squadListData.squadPlayersList[i].runScored, 1);
			currentPlayers[strikerSlot].runScored = squadListData.squadPlayersList[i].runScored + 1;
			tempInd = strikerId;
			strikerId = nonStrikerId;
			nonStrikerId = tempInd;
			break;

		  case "2":
			CheckPlayerfiftyAndHundred (squadListData.squadPlayersList[i].runScored,2);
			currentPlayers[strikerSlot].runScored = squadListData.squadPlayersList[i].runScored + 2;
			break;

		  case "3":
			CheckPlayerfiftyAndHundred (squadListData.squadPlayersList[i].runScored, 3);
			currentPlayers[strikerSlot].runScored = squadListData.squadPlayersList[i].runScored + 3;
			tempInd = strikerId;
			strikerId = nonStrikerId;
			nonStrikerId = tempInd;
			break;

		  case "4":
			CheckPlayerfiftyAndHundred (squadListData.squadPlayersList[i].runScored, 4);
			currentPlayers[strikerSlot].runScored = squadListData.squadPlayersList[i].runScored + 4;
			currentPlayers[strikerSlot].four = squadListData.squadPlayersList[i].four  + 1;
			break;

		  case "W":
			if (GameMode_UI.gameMode != (int)GameMode.Campaign)
			{
			  // Outside campaign, records the squad entry after md.wicketTown, the next batsman in
			  // squad order, so GetCurrentBatsmanData can put that player on strike after a
			  // reload.
			  PlayerPrefs.SetInt ("LastOverPlayerIndex" + GameMode_UI.gameMode.ToString (), squadListData.squadPlayersList [md.wicketTown + 1].id);
			}
			break;

		  case "6":
			// The match-wide six counter lives in md, apart from the batsman's own six count.
			md.matchSixCount++;
			CheckPlayerfiftyAndHundred (squadListData.squadPlayersList[i].runScored, 6);
			currentPlayers[strikerSlot].runScored = squadListData.squadPlayersList[i].runScored + 6;
			currentPlayers[strikerSlot].six = squadListData.squadPlayersList[i].six + 1;
			break;
		}
		PlayerPrefs.SetInt (currentBatsmanIdKey, strikerId);
		GetcurrentBatsmanName ();
		for (int j = 0; j < md.currentPlayersAttributes.Length; j++) {
		  if (md.currentPlayersAttributes [j].id == PlayerPrefs.GetInt (currentBatsmanIdKey)) {
			md.currentBatsman = md.currentPlayersAttributes [j];
		  }
		}

		break;
	  }
	}

	return currentPlayers;

  }

  /// <summary>
  /// Sets md.playerFifty or md.playerHundered when the ball carries the score past a multiple of 50
  /// or 100. Example: 48 plus 4 gives 52, so the fifty flag is set; 98 plus 4 sets both flags; 52
  /// plus 4 sets neither.
  /// </summary>
  private void CheckPlayerfiftyAndHundred(int currentRun, int currentBallRun)
  {
	if (currentRun%50 < 50) {
	  md.playerFifty = currentRun % 50 + currentBallRun >= 50 ? true : false;
	} else {
	  md.playerFifty = false;
	}

	  if (currentRun%100 < 100) {
		md.playerHundered = currentRun % 100 + currentBallRun >= 100 ? true : false;
	  } else {
		md.playerHundered = false;
	  }

  }

  /// <summary>
  /// Adds the latest stored ball to the bowler found by the saved bowler id in the bowling side.
  /// The overs count builds on the passed bowler's own value, while runs and wickets are recomputed
  /// from the saved squad entry plus this ball.
  /// </summary>
  public SquadPlayer SetBowlerDataForEachBall (SquadPlayer bowler) {
	int currentBowlerId = PlayerPrefs.GetInt(currentBowlerIdKey);
	for (int i = teamPlayersCount; i < squadListData.squadPlayersList.Length; i++) {
	  if (currentBowlerId == squadListData.squadPlayersList[i].id) {
		int currentBalls = MathExtension.CalculateBallsBowled(bowler.overs) + 1;
		bowler.overs = MathExtension.BallsToOver(currentBalls);
		switch (PlayerPrefs.GetString(eachBallsRunsKey[md.CurrentOverBallscount - 1])) {
		  case "0":
			break;

		  case "1":
			bowler.runsGave = squadListData.squadPlayersList[i].runsGave + 1;
			break;

		  case "2":
			bowler.runsGave = squadListData.squadPlayersList[i].runsGave + 2;
			break;

		  case "3":
			bowler.runsGave = squadListData.squadPlayersList[i].runsGave + 3;
			break;

		  case "4":
			bowler.runsGave = squadListData.squadPlayersList[i].runsGave + 4;
			break;

		  case "W":
			bowler.wicketsTook = squadListData.squadPlayersList[i].wicketsTook + 1;
			break;

		  case "6":
			bowler.runsGave = squadListData.squadPlayersList[i].runsGave + 6;
			break;
		}
		break;
	  }
	}
	return bowler;
  }

  /// <summary>
  /// Replaces squad entries by id with the given batsmen and bowler, then rewrites the whole file.
  /// If the bowler shares an id with a batsman, the batsman's entry wins.
  /// </summary>
  public void SaveDatatoXml (SquadPlayer[] currentBatsmans, SquadPlayer currentBowler) {
	for (int i = 0; i < squadListData.squadPlayersList.Length; i++) {
	  if (squadListData.squadPlayersList[i].id == currentBatsmans[0].id) {
		squadListData.squadPlayersList[i] = currentBatsmans[0];
	  } else if (squadListData.squadPlayersList[i].id == currentBatsmans[1].id) {
		squadListData.squadPlayersList[i] = currentBatsmans[1];
	  } else if (squadListData.squadPlayersList[i].id == currentBowler.id) {
		squadListData.squadPlayersList[i] = currentBowler;
	  }
	}
	
	File.Delete(squadXmlPath);
	squadListData.Save (squadXmlPath);
  }

  public void LoadDataFromXml ()
  {
	LoadSquadList ();

	if (playersListData == null) {
	  playersListData = new PlayersList_Data ();
	}
	if (playerCustNameListData == null) {
	  playerCustNameListData = new PlayerCustomNameListData ();
	}
	// The full player list is loaded from its default source; custom names come from their own
	// file.
	playersListData = playersListData.Load ();
	playerCustNameListData = playerCustNameListData.Load (playerCustNameXmlPath);
	currentTeamPlayers = new List<Player> ();
	oppTeamPlayers = new List<Player> ();
	// The user's own player is built from PlayerPrefs and always goes first in currentTeamPlayers,
	// ahead of the squad's batting side.
	Player myteamPlayer = new Player ();
	myteamPlayer.id = PlayerPrefs.GetInt ("MyPlayerID");
	myteamPlayer.playerName = PlayerPrefs.GetString ("MyPlayerName");
	myteamPlayer.battingType = PlayerPrefs.GetString ("MyPlayerBattingType");
	myteamPlayer.battingStrength = PlayerPrefs.GetInt ("MyPlayerBatPow");
	myteamPlayer.bowlingStrength = PlayerPrefs.GetInt ("MyPlayerBowPow");
	myteamPlayer.bowlingType = PlayerPrefs.GetString ("MyPlayerBowlingType");
	myteamPlayer.playerType = PlayerPrefs.GetString ("MyPlayerType");
	myteamPlayer.skinColor = PlayerPrefs.GetString ("MyPlayerSkinColor");
	currentTeamPlayers.Add(myteamPlayer);
	for (int i=0; i<squadListData.squadPlayersList.Length; i++) {
	  for (int j=0; j<playersListData.playersList.Length; j++) {
		if (playersListData.playersList [j].id == squadListData.squadPlayersList [i].id) {
		  // Squad position, not the player record, decides the side: indices below
		  // teamPlayersCount go to currentTeamPlayers and the rest to oppTeamPlayers.
		  if (i < teamPlayersCount) {
			currentTeamPlayers.Add (playersListData.playersList [j]);
		  } else {
			oppTeamPlayers.Add (playersListData.playersList [j]);
		  }

		  break;
		}
	  }
	}
  }

  /// <summary>
  /// Clears the first noOfBall value keys only; the display keys stay, and a count above six would
  /// run past the key array.
  /// </summary>
  public void DeleteEachBAllPlayerPrefskey (int noOfBall) {
	for (int i = 0; i < noOfBall; i++) {
	  PlayerPrefs.DeleteKey (eachBallsRunsKey[i]);
	}
  }

  /// <summary>
  /// Replaces the dismissed striker: the index slot holding the batsman key gets the squad entry
  /// after md.wicketTown, which is marked "NotOut" and put on strike. Example: with wicketTown 2,
  /// squad entry 3 comes in.
  /// </summary>
  public void WicketDownUpdatePlayerPrefsKey () {
	for (int k = 0; k < currentPlayerIndexKey.Length; k++) {
	  if (PlayerPrefs.GetInt(currentBatsmanIdKey) == PlayerPrefs.GetInt(currentPlayerIndexKey [k])) {
		// At ten wickets no batsman remains, so the keys are left as they are.
		if (md.wicketTown !=10) {
		  PlayerPrefs.SetInt (currentBatsmanIdKey, squadListData.squadPlayersList [md.wicketTown + 1].id);
		  squadListData.squadPlayersList [md.wicketTown + 1].batsmanStatus = "NotOut";
		  PlayerPrefs.SetInt (currentPlayerIndexKey [k],
			squadListData.squadPlayersList [md.wicketTown + 1].id);
		}
		break;
	  }
	}
  }

  /// <summary>
  /// At the end of an over, removes the bowler key so a new bowler must be chosen, and gives the
  /// strike to the other batsman.
  /// </summary>
  public void OverchangeUpdatePlayerPrefsKey () {
	PlayerPrefs.DeleteKey(currentBowlerIdKey);
	if (PlayerPrefs.GetInt(currentPlayerIndexKey[0]) == PlayerPrefs.GetInt(currentBatsmanIdKey)) {
	  PlayerPrefs.SetInt(currentBatsmanIdKey, PlayerPrefs.GetInt(currentPlayerIndexKey[1]));
	} else {
	  PlayerPrefs.SetInt(currentBatsmanIdKey, PlayerPrefs.GetInt(currentPlayerIndexKey[0]));
	}
  }

  /// <summary>
  /// Rebuilds the bowling choices from the opposing side: up to five "Bowler" or "AllRounder"
  /// players, in oppTeamPlayers order, each paired with its squad entry.
  /// </summary>
  public void GetOppTeamBowlerDetails () {
	bm.bowlersList.Clear ();
	bm.bowlersAttributes.Clear ();
	for (int i = 0; i < oppTeamPlayers.Count; i++) {
	  if (bm.bowlersList.Count < 5) {
		for (int j = teamPlayersCount; j < squadListData.squadPlayersList.Length; j++) {
		  if (squadListData.squadPlayersList[j].id == oppTeamPlayers[i].id) {
			if (oppTeamPlayers[i].playerType.Equals ("Bowler")) {
			  bm.bowlersList.Add (squadListData.squadPlayersList [j]);
			  bm.bowlersAttributes.Add (oppTeamPlayers [i]);
			  break;
			} else if (oppTeamPlayers[i].playerType.Equals ("AllRounder")) {
			  bm.bowlersList.Add (squadListData.squadPlayersList [j]);
			  bm.bowlersAttributes.Add (oppTeamPlayers [i]);
			  break;
			}
		  }
		}
	  } else {
		break;
	  }
	}

	for (int i = 0; i < bm.bowlersList.Count; i++) {
	  // Re-points md.currentBowler at the freshly listed squad entry with the same id, so later
	  // updates act on the listed one.
	  if (md.currentBowler!=null && md.currentBowler.id == bm.bowlersList[i].id) {
		md.currentBowler = bm.bowlersList[i];
	  }
	}
  }

  /// <summary>
  /// Campaign bowlers are every squad entry from index 17 on, whatever their type.
  /// </summary>
  public void GetCampaignBowlerDetails () {
	bm.bowlersList.Clear ();
	bm.bowlersAttributes.Clear ();
	for (int j = 17; j < squadListData.squadPlayersList.Length; j++) {

	  bm.bowlersList.Add (squadListData.squadPlayersList [j]);
	  // Attributes are looked up by position, so this relies on playersList holding id n at index
	  // n-1.
	  bm.bowlersAttributes.Add (playersListData.playersList [squadListData.squadPlayersList [j].id - 1]);

	}
  }

  public void DeleteEachBAllPlayerPrefskeyText () {
	for (int i = 0; i < 6; i++) {
	  PlayerPrefs.DeleteKey (eachBallsRunsKeyText[i]);
	}
  }

  /// <summary>
  /// Writes the "-" placeholder into all six display slots; GetCurrentOverRuns skips it.
  /// </summary>
  public void ResetCurrentOverBallsByBallText () {
	for (int i = 0; i < 6; i++) {
	  PlayerPrefs.SetString (eachBallsRunsKeyText[i], "-");
	}
  }

  /// <summary>
  /// Clears the active mode's stored over, both crease keys, the batsman key and the bowler key;
  /// the last-over key is left alone.
  /// </summary>
  public void DeleteAllThePlayerPrefsKey_Match () {
	for (int i = 0; i < eachBallsRunsKey.Length; i++) {
	  if (PlayerPrefs.HasKey (eachBallsRunsKey[i])) {
		PlayerPrefs.DeleteKey (eachBallsRunsKey[i]);
	  }
	  if (PlayerPrefs.HasKey (eachBallsRunsKeyText[i])) {
		PlayerPrefs.DeleteKey (eachBallsRunsKeyText[i]);
	  }
	}
	for (int i = 0; i < currentPlayerIndexKey.Length; i++) {
	  if (PlayerPrefs.HasKey (currentPlayerIndexKey[i])) {
		PlayerPrefs.DeleteKey (currentPlayerIndexKey[i]);
	  }
	}

	PlayerPrefs.DeleteKey (currentBatsmanIdKey);
	PlayerPrefs.DeleteKey (currentBowlerIdKey);
  }

  /// <summary>
  /// With no squad file, any squad already loaded stays in place, and otherwise an empty data
  /// object is kept.
  /// </summary>
  public void LoadSquadList () {
	if (squadListData == null) {
	  squadListData = new SquadListData ();
	}

	if (File.Exists (squadXmlPath)) {
	  squadListData = squadListData.Load (squadXmlPath);
	}
  }
}
