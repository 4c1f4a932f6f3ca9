/*
 * Sets up and finishes one batting chase in the game scene. Awake reads the chosen mode's settings
 * from PlayerPrefs or the campaign XML and caches the scene's UI, data and ball components. After
 * that, CheckMatchOver is the entry point: it sends the result check to the chase rules or to one
 * campaign objective rule, and those rules set matchOver, Won, lost and the two status strings. On
 * the first call that ends the match, it saves data, updates career stats, starts the match-over
 * UI coroutine and applies the tournament or friendly post-match steps. The tournament step reads
 * the status strings, so they must be set before it runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using UnityEngine.UI;
using System.Linq;

public class GameManager : MonoBehaviour
{

    public bool batHit;
    /// <summary>
    /// Once true, CheckMatchOver skips all its work, so the end-of-match steps run at most once per
    /// match.
    /// </summary>
    public bool matchOver;
    /// <summary>
    /// Won and lost are set separately, and a draw leaves both false.
    /// </summary>
    public bool Won;
    public bool lost;
    /// <summary>
    /// Set only to "Won", "Lost" or "Draw". SetTourPostMatchData compares them as literal strings,
    /// so changing the wording breaks the playoff branches.
    /// </summary>
    public string matchOverStatus, oppMatchOverStatus;
    /// <summary>
    /// Assigned in Awake, after the PlayerPrefs reads and before the other components are looked
    /// up.
    /// </summary>
    public static GameManager instance;
    public bool gamePaused;

    private MatchData md;
    private GameSceneUIManager gameSceneUIManager;

    private SaveLoadGameData saveLoadData;

    public bool batsmanReady;
    private PointsTableSimulation pointsTableSimulation;
    public int playerTeamIndex, oppTeamIndex, stadiumIndex;
    public float totalOvers;
    /// <summary>
    /// The batting side must score more than target, so target is the opponent's total. In every
    /// mode oppTotalRuns is set to the same value.
    /// </summary>
    public int oppTotalRuns, target;
    public int matchTime;
    public int uiColorIndex;
    private BallMovement ballMovement;

    private ColorAttribute colorAttri;
    /// <summary>
    /// GameMode_UI.Awake resets this to 0.
    /// </summary>
    public static int matchStart;
    public GameObject matchEntranceParent;
    public GameObject maincamera;

    private CampaignObjListData campObjListData;
    public int campObjectiveType;
    public int campObjectiveVal;
    public int campParticularPlayerID;

    private MatchEntranceUI matchEntranceUI;

    public PlayerCustomNameListData playerCustNameListData;
    private string playerCustNameXmlPath;

    private MatchCompletedUI matchCompletedUI;

    private TourPointTableListData tourPointsListData;
    /// <summary>
    /// Assigned in Awake and used by CheckLeagueEndPoints as the number of top table places that
    /// count as qualified.
    /// </summary>
    public int playOffShortlistedTeamCount;

    public bool tournamentOver, campOver;
    public bool isTournamentWon;

    /// <summary>
    /// Built once in Awake so that StopMatchOverCoroutine can stop the same iterator that
    /// CheckMatchOver started.
    /// </summary>
    public IEnumerator matchOverEnum;

    private GameUI gameUI;
    private PlayerShotSelection playerShotSelect;
    void Awake()
    {

        // Must be set before any tournament result is processed, because CheckLeagueEndPoints
        // loops that many times over the sorted table.
        playOffShortlistedTeamCount = 4;
        // Creating an object and marking it DontDestroyOnLoad moves it into Unity's persistent
        // scene. temp.scene then lists the persisted roots, so BGM can be switched off and
        // Tutorial on for this scene. The helper object removes itself in the same loop.
        GameObject temp = new GameObject();
        temp.name = "Temp";
        DontDestroyOnLoad(temp);
        GameObject[] rootObjects = temp.scene.GetRootGameObjects();
        for (int i = 0; i < rootObjects.Length; ++i)
        {
            if (rootObjects[i].name.Equals("BGM"))
            {
                rootObjects[i].SetActive(false);
            }
            else if (rootObjects[i].name.Equals("Tutorial"))
            {
                rootObjects[i].SetActive(true);
            }
            else if (rootObjects[i].name.Equals("Temp"))
            {
                Destroy(rootObjects[i]);
            }
        }

        // On macOS standalone builds the XML sits beside the application data; on every other
        // platform it goes in the writable persistent data folder.
        if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            playerCustNameXmlPath = Path.Combine(Application.dataPath, "PlayerCustomName.xml");
        }
        else
        {
            playerCustNameXmlPath = Path.Combine(Application.persistentDataPath, "PlayerCustomName.xml");
        }
        playerCustNameListData = new PlayerCustomNameListData();
        playerCustNameListData = playerCustNameListData.Load(playerCustNameXmlPath);

        // Found before the mode branches because the campaign branch writes its target text.
        matchEntranceUI = FindObjectOfType<MatchEntranceUI>();

        instance = this;
        // Each mode gets its teams, overs, stadium, target and match time from a different place:
        // friendly keys prefixed F, the campaign objective list, or tournament keys prefixed T.
        if (GameMode_UI.gameMode == (int)GameMode.CUSTOM_MODE)
        {
            playerTeamIndex = PlayerPrefs.GetInt("FPlayerTeamIndex");
            oppTeamIndex = PlayerPrefs.GetInt("FOppTeamIndex");
            totalOvers = PlayerPrefs.GetFloat("FriendlyMatchFormat");
            stadiumIndex = PlayerPrefs.GetInt("CurrentStadium");
            target = PlayerPrefs.GetInt("FTargetScore");
            oppTotalRuns = target;
            matchTime = PlayerPrefs.GetInt("FMatchTime");
        }
        else if (GameMode_UI.gameMode == (int)GameMode.Campaign)
        {
            campObjListData = new CampaignObjListData();
            campObjListData = campObjListData.Load();
            playerTeamIndex = 0;
            // camPaignNO is 1-based, so level 1 reads entry 0 of campObjList.
            oppTeamIndex = campObjListData.campObjList[CamPaignManager.camPaignNO - 1].oppTeamIndex;
            // Level 8 is played over 1 over; every other level is played over 20.
            totalOvers = (CamPaignManager.camPaignNO == 8) ? 1 : 20;
            stadiumIndex = campObjListData.campObjList[CamPaignManager.camPaignNO - 1].stadiumId;
            target = campObjListData.campObjList[CamPaignManager.camPaignNO - 1].targetScore;
            oppTotalRuns = target;
            campObjectiveVal = campObjListData.campObjList[CamPaignManager.camPaignNO - 1].objDataVal;
            campObjectiveType = campObjListData.campObjList[CamPaignManager.camPaignNO - 1].objId;
            campParticularPlayerID = campObjListData.campObjList[CamPaignManager.camPaignNO - 1].playerId;
            // matchTime is 1 only on level 2, where camPaignNO - 1 equals 1, and 0 on every other
            // level.
            matchTime = ((CamPaignManager.camPaignNO - 1) == 1) ? 1 : 0;
            matchEntranceUI.entrance_targetTxt.text = matchEntranceUI.UpdateCampaignTargetTxt(campObjectiveType);

        }
        else if (GameMode_UI.gameMode == (int)GameMode.TOUR_MODE)
        {
            target = PlayerPrefs.GetInt("TTargetScore");
            oppTotalRuns = target;
            totalOvers = PlayerPrefs.GetFloat("TournamentMatchFormat");
            oppTeamIndex = PlayerPrefs.GetInt("TOppTeamIndex");
            playerTeamIndex = PlayerPrefs.GetInt("TournamentPlayerTeamIndex");
            matchTime = PlayerPrefs.GetInt("TMatchTime");
            // The tournament stadium is not stored; it is derived from the opponent's team index.
            stadiumIndex = GetTournamentStad(oppTeamIndex);
        }
        if (GameMode_UI.gameMode != (int)GameMode.Campaign)
        {
            // target + 1 is shown because a win needs a score above target. For example, a target
            // of 150 over 20 overs reads "Need 151 runs to win from 20 Overs".
            matchEntranceUI.entrance_targetTxt.text = "Need " + (target + 1) + " runs to win from " + totalOvers + " Overs";
        }

        colorAttri = FindObjectOfType<ColorAttribute>();
        // Needs playerTeamIndex, so it has to come after the mode branches.
        uiColorIndex = colorAttri.uiTeamColor[playerTeamIndex];
        md = FindObjectOfType<MatchData>();
        gameSceneUIManager = FindObjectOfType<GameSceneUIManager>();
        saveLoadData = FindObjectOfType<SaveLoadGameData>();
        ballMovement = FindObjectOfType<BallMovement>();
        matchCompletedUI = FindObjectOfType<MatchCompletedUI>();

        gameUI = FindObjectOfType<GameUI>();
        playerShotSelect = FindObjectOfType<PlayerShotSelection>();
        // This call only builds the iterator; none of MatchOverUI's body runs until
        // StartCoroutine.
        matchOverEnum = MatchOverUI();

    }
    /// <summary>
    /// Maps opponent team indexes 0–9 to fixed stadium ids, so index 3 gives stadium 6. Any index
    /// outside 0–9 falls through to stadium 0.
    /// </summary>
    private int GetTournamentStad(int index)
    {
        int stadiumId = 0;
        switch (index)
        {
            case 0:
                stadiumId = 0;
                break;
            case 1:
                stadiumId = 7;
                break;
            case 2:
                stadiumId = 9;
                break;
            case 3:
                stadiumId = 6;
                break;
            case 4:
                stadiumId = 8;
                break;
            case 5:
                stadiumId = 4;
                break;
            case 6:
                stadiumId = 1;
                break;
            case 7:
                stadiumId = 5;
                break;
            case 8:
                stadiumId = 2;
                break;
            case 9:
                stadiumId = 3;
                break;

        }
        return stadiumId;
    }
    //------------ Check Match Over ------------//
    public void CheckMatchOver()
    {
        // Each rule below only sets flags and strings. The block that follows then acts once, on
        // the call where matchOver first becomes true.
        if (!matchOver)
        {
            if (GameMode_UI.gameMode != (int)GameMode.Campaign)
            {
                // Friendly and tournament matches use the plain chase rule, and campaign levels
                // use the objective stored for the level.
                CheckTotalChase();
            }
            else
            {
                CheckCampaignResult(campObjectiveType);
            }

            if (matchOver)
            {
                // The key carries the mode number, so only this mode's saved last-over bowler is
                // cleared.
                PlayerPrefs.DeleteKey("LastOverPlayerIndex" + GameMode_UI.gameMode);
                gameUI.CrackersStatus(false);
                SquadSelectionUI.currentTeamPlayersList = new List<Player>();
                // If the last ball was a dismissal, the batsman's status has already been updated,
                // so it is updated here only when the batsman is still in.
                if (!playerShotSelect.playerOut)
                    md.currentBatsmanStatusUpdate();
                md.SaveCurrentDataInXml();
                if (GameMode_UI.gameMode != (int)GameMode.Campaign)
                {
                    // Campaign matches leave the career totals in PlayerPrefs untouched.
                    SetStatsData();
                }
                // Needs CurrentOverBallscount from the match data before the match's PlayerPrefs
                // keys are cleared two lines below.
                saveLoadData.DeleteEachBAllPlayerPrefskey(md.CurrentOverBallscount);
                matchCompletedUI.GetManoftheMatchDetails();
                StartCoroutine(matchOverEnum);
                saveLoadData.DeleteAllThePlayerPrefsKey_Match();
                // ForfeitScript is created with new rather than taken from the scene. It is then
                // used only for the mode-specific cleanup calls.
                ForfeitScript forfeit = new ForfeitScript();
                if (GameMode_UI.gameMode == (int)GameMode.TOUR_MODE)
                {
                    SetTourPostMatchData(forfeit, false);
                    matchCompletedUI.UpdateTournamentOverTxt();

                }
                else if (GameMode_UI.gameMode == (int)GameMode.CUSTOM_MODE)
                {
                    forfeit.FriendlyForfeit();
                }
                else if (GameMode_UI.gameMode == (int)GameMode.Campaign)
                {
                    // Winning campaign level 36 finishes the whole campaign.
                    if (CamPaignManager.camPaignNO == 36 && Won)
                    {
                        campOver = true;
                    }
                }


            }
        }

    }
    /// <summary>
    /// Stops the same iterator stored in matchOverEnum. Stopping a freshly built MatchOverUI()
    /// would not stop the running one.
    /// </summary>
    public void StopMatchOverCoroutine()
    {
        StopCoroutine(matchOverEnum);
    }
    /// <summary>
    /// An objective type that matches no case is never checked, so matchOver stays false for that
    /// level.
    /// </summary>
    private void CheckCampaignResult(int objectiveType)
    {
        switch (objectiveType)
        {
            case MissionType.FIRST_CHASEDOWN:
                CheckTotalChase();
                break;
            case MissionType.PARTICULAR_BATSMAN_PAIR:
                CheckParticularPlayer();
                break;
            case MissionType.RUN_CHASE:
                CheckMinimumScore();
                break;
            case MissionType.SIX_HITTING:
                CheckSixcountObjective();
                break;
            case MissionType.DONT_LOSE_WICKET:
               Debug.Log("S");
                CheckLimitThePlayerOutCamPaign();
                break;
        }
    }
    //------------ Check Total chase ------------//

    private void CheckTotalChase()
    {
        // This block does not return, so the run checks below still run after ten wickets.
        if (md.wicketTown == 10)
        {
            matchOver = true;
            lost = true;
            matchOverStatus = "Lost";
            oppMatchOverStatus = "Won";
        }
        // This check runs on every ball, so the innings ends as soon as the score passes target,
        // before the overs run out.
        if (md.currentScore > md.target)
        {

            matchOverStatus = "Won";
            Debug.Log(matchOverStatus);
            oppMatchOverStatus = "Lost";
            Won = true;
            matchOver = true;
        }
        else if (md.totalOvers == md.overCompleted)
        {
            matchOver = true;
            // Equal scores at the end of the overs set neither Won nor lost, and both sides
            // draw.
            if (md.currentScore > md.target)
            {
                matchOverStatus = "Won";
                oppMatchOverStatus = "Lost";
                Won = true;
            }
            else if (md.currentScore < md.target)
            {
                matchOverStatus = "Lost";
                oppMatchOverStatus = "Won";
                lost = true;
            }
            else
            {
                matchOverStatus = "Draw";
                oppMatchOverStatus = "Draw";
            }
        }
    }

    /// <summary>
    /// Polls once per frame until the current delivery finishes. It then waits 3 seconds, swaps the
    /// game UI for the scorecard and deletes the squad XML so the finished match cannot be resumed.
    /// </summary>
    public IEnumerator MatchOverUI()
    {

        // WaitForSeconds uses scaled time, so a paused timeScale of 0 would keep the 3-second wait
        // from ever ending.
        Time.timeScale = 1;
        while (true)
        {
            if (ballMovement.currentBallOver)
            {
                yield return new WaitForSeconds(3f);
                gameSceneUIManager.gameUI.SetActive(false);
                gameSceneUIManager.scoreCardUI.SetActive(true);
                gameSceneUIManager.ScoreBoardUI();
                File.Delete(saveLoadData.squadXmlPath);
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// Fails as soon as wickets exceed the allowed count. With campObjectiveVal 2, the third wicket
    /// loses. Reaching the last over with that many wickets or fewer wins.
    /// </summary>
    private void CheckLimitThePlayerOutCamPaign()
    {

        if (md.wicketTown > campObjectiveVal)
        {
            Debug.Log("Lost");
            matchOver = true;
            lost = true;
            matchOverStatus = "Lost";
            oppMatchOverStatus = "Won";
        }
        else if (md.totalOvers == md.overCompleted)
        {
            matchOver = true;
            Won = true;
            matchOverStatus = "Won";
            oppMatchOverStatus = "Lost";
        }

    }
    /// <summary>
    /// Sets only the Won and lost flags, and leaves matchOverStatus and oppMatchOverStatus as they
    /// were.
    /// </summary>
    private void CheckSixcountObjective()
    {
        // Reaching the six target wins even on the same ball as a tenth wicket, because it is
        // checked first.
        if (md.matchSixCount >= campObjectiveVal)
        {
            matchOver = true;
            Won = true;
        }
        else if (md.wicketTown == 10)
        {
            matchOver = true;
            lost = true;
        }
        else if (md.totalOvers == md.overCompleted)
        {
            matchOver = true;
            lost = true;
        }
    }
    /// <summary>
    /// Like CheckTotalChase, but measured against campObjectiveVal instead of target. Ten wickets
    /// set lost without returning.
    /// </summary>
    private void CheckMinimumScore()
    {
        if (md.wicketTown == 10)
        {
            matchOver = true;
            lost = true;
            matchOverStatus = "Lost";
            oppMatchOverStatus = "Won";
        }
        // During the innings the score must go above the objective to end it early. With an
        // objective of 100, a score of 101 wins at once.
        if (md.currentScore > campObjectiveVal)
        {
            matchOverStatus = "Won";
            oppMatchOverStatus = "Lost";
            Won = true;
            matchOver = true;
        }
        else if (md.totalOvers == md.overCompleted)
        {
            matchOver = true;
            // At the end of the overs, equalling the objective is enough, so finishing on exactly
            // 100 against 100 counts as a win.
            if (md.currentScore >= campObjectiveVal)
            {
                matchOverStatus = "Won";
                oppMatchOverStatus = "Lost";
                Won = true;
            }
            else
            {
                matchOverStatus = "Lost";
                oppMatchOverStatus = "Won";
                lost = true;
            }
        }
    }
    /// <summary>
    /// The level is won when the named player reaches campObjectiveVal runs. It is lost if that
    /// player is dismissed, ten wickets fall, or the overs run out first.
    /// </summary>
    private void CheckParticularPlayer()
    {
        int checkID = 0;
        // A dismissal of the named player loses straight away, before his runs are checked.
        if (md.currentBatsman.id == campParticularPlayerID && playerShotSelect.playerOut)
        {
            matchOver = true;
            lost = true;
            return;
        }
        // checkID stays 0 when the named player is at neither end, so a player id of 0 can never
        // be matched here.
        if (md.currentBatsmans[0].id == campParticularPlayerID)
        {
            checkID = campParticularPlayerID;
        }
        else if (md.currentBatsmans[1].id == campParticularPlayerID)
        {
            checkID = campParticularPlayerID;
        }

        if (checkID != 0)
        {

            // Wins when the runs remaining reach zero or less. With an objective of 30 and 30 runs
            // scored, 30 - 30 = 0 and the level is won.
            if ((campObjectiveVal - gameUI.GetParticularPlayerCurrentRun(checkID)) <= 0)
            {
                matchOver = true;
                Won = true;
                return;
            }
        }
        if (md.wicketTown == 10)
        {
            matchOver = true;
            lost = true;
            matchOverStatus = "Lost";
            oppMatchOverStatus = "Won";
            return;
        }
        // Only reached when no earlier branch returned, so running out of overs counts as a loss.
        if (md.totalOvers == md.overCompleted)
        {
            if (!matchOver)
            {
                matchOver = true;
                lost = true;
                return;
            }
        }
    }

    //-------- Check the tournament league end points ----------//
    private int CheckLeagueEndPoints(int teamIndex)
    {
        // The table is reloaded from the points XML on every call, so it reflects rows just
        // written by SavePointsTableData.
        if (tourPointsListData == null)
        {
            tourPointsListData = new TourPointTableListData();
        }
        tourPointsListData = tourPointsListData.Load(saveLoadData.pointsTablexmlPath);
        int leagueRank = 0;
        List<TourPointsTable> pointsList = new List<TourPointsTable>();
        // Sorts by points, then by net run rate to break ties, both from highest to lowest.
        pointsList = tourPointsListData.pointsTableList.OrderByDescending(TourPointsTable => TourPointsTable.points).ThenByDescending(TourPointsTable => TourPointsTable.netRunRate).ToList();
        Debug.Log(pointsList.Count);
        // Only the first playOffShortlistedTeamCount places are searched, so a team outside them
        // gets rank 0. Ranks start at 1 for the top team.
        for (int i = 0; i < playOffShortlistedTeamCount; ++i)
        {
            if (pointsList[i].teamName.Equals(SquadManager.teamList[teamIndex]))
            {
                leagueRank = i + 1;
            }
        }


        return leagueRank;
    }


    /// <summary>
    /// Adds this match to the career totals kept in PlayerPrefs. These are the boundary counts, the
    /// won or lost tally, a per-format high score and six count, and the best team run rate.
    /// </summary>
    private void SetStatsData()
    {
        int total4 = 0, total6 = 0, playerRunScores = 0;
        // The last 11 entries of squadPlayersList are left out of the four and six totals.
        for (int i = 0; i < saveLoadData.squadListData.squadPlayersList.Length - 11; ++i)
        {
            total4 += saveLoadData.squadListData.squadPlayersList[i].four;
            total6 += saveLoadData.squadListData.squadPlayersList[i].six;
            // Only the entry whose id equals the stored MyPlayerID feeds playerRunScores and the
            // tournament run and six totals.
            if (saveLoadData.squadListData.squadPlayersList[i].id == PlayerPrefs.GetInt("MyPlayerID"))
            {
                if (GameMode_UI.gameMode == (int)GameMode.TOUR_MODE)
                {
                    PlayerPrefs.SetInt("TPlayerTotalRun", PlayerPrefs.GetInt("TPlayerTotalRun") + saveLoadData.squadListData.squadPlayersList[i].runScored);
                    PlayerPrefs.SetInt("TPlayerTotalSix", PlayerPrefs.GetInt("TPlayerTotalSix") + saveLoadData.squadListData.squadPlayersList[i].six);
                }
                playerRunScores = saveLoadData.squadListData.squadPlayersList[i].runScored;
            }
        }
        PlayerPrefs.SetInt("Total4", PlayerPrefs.GetInt("Total4") + total4);
        PlayerPrefs.SetInt("Total6", PlayerPrefs.GetInt("Total6") + total6);
        // A draw sets neither flag, so it adds to neither tally.
        if (Won)
        {
            PlayerPrefs.SetInt("TotalMatchWon", PlayerPrefs.GetInt("TotalMatchWon") + 1);
        }
        if (lost)
        {
            PlayerPrefs.SetInt("TotalMatchLose", PlayerPrefs.GetInt("TotalMatchLose") + 1);
        }
        // Only the 5-, 10- and 20-over formats have per-format records; any other over count
        // updates none of them.
        if (totalOvers == 5)
        {
            PlayerPrefs.SetInt("Total6In5overs", PlayerPrefs.GetInt("Total6In5overs") + total6);
            CheckPlayerHighestRunInMatchFormat("PlayerHS5", playerRunScores);
        }
        else if (totalOvers == 10)
        {
            PlayerPrefs.SetInt("Total6In10overs", PlayerPrefs.GetInt("Total6In10overs") + total6);
            CheckPlayerHighestRunInMatchFormat("PlayerHS10", playerRunScores);
        }
        else if (totalOvers == 20)
        {
            PlayerPrefs.SetInt("Total6In20overs", PlayerPrefs.GetInt("Total6In20overs") + total6);
            CheckPlayerHighestRunInMatchFormat("PlayerHS20", playerRunScores);
        }
        // Total balls are passed on. For example, 12 completed overs and 3 balls give 12 * 6 + 3 =
        // 75.
        float currentOvers = MathExtension.BallsToOver((md.currentOverCount * 6) + md.CurrentOverBallscount);
        float currentRunRate = MathExtension.TeamRunRate(currentOvers, md.currentScore);
        if (currentRunRate > PlayerPrefs.GetFloat("HSRunRate"))
        {
            PlayerPrefs.SetFloat("HSRunRate", currentRunRate);
        }


    }
    /// <summary>
    /// Keeps the higher value. A missing key reads as 0, so the first positive score is stored.
    /// </summary>
    private void CheckPlayerHighestRunInMatchFormat(string key, int runs)
    {
        if (runs > PlayerPrefs.GetInt(key))
        {
            PlayerPrefs.SetInt(key, runs);
        }
    }



    /// <summary>
    /// Records a tournament result. During the league it writes a points row for each team and
    /// checks qualification after the last league match. During the playoffs it moves the team on
    /// or ends the tournament. isForfeit forces a loss and skips the top-four batting update.
    /// </summary>
    public void SetTourPostMatchData(ForfeitScript forfeit, bool isForfeit)
    {

        SavePointsTableData sPointsTableData = new SavePointsTableData();
        TournamentDetailsUpdate tournamentDetailsUpdate = new TournamentDetailsUpdate();
        int[] teamTopFourScores = new int[4];
        List<int> teamTopFourScoredIndex = new List<int>();
        saveLoadData.TourMatchOverReducesContractPeriod();
        // The top-four run update reads the squad XML, so it runs only for a match that was
        // actually played.
        if (!isForfeit)
        {
            tournamentDetailsUpdate.TeamTopFourRunsScoredPlayerS(saveLoadData.squadXmlPath, teamTopFourScores, teamTopFourScoredIndex);
            tournamentDetailsUpdate.SetTopFourBatsmanRuns(teamTopFourScores, saveLoadData.highScoreXmlPath, teamTopFourScoredIndex);
        }
        else
        {
            matchOverStatus = "Lost";
            oppMatchOverStatus = "Won";

        }

        // TournamentLeagueMatchCount up to 9 counts as league play, and any higher value means the
        // playoffs.
        if (PlayerPrefs.GetInt("TournamentLeagueMatchCount") <= 9)
        {

            // Two rows are written with the scores mirrored: the player's side scored currentScore
            // against target, and the opponent scored target against currentScore.
            sPointsTableData.SaveData(SquadManager.teamList[playerTeamIndex],
                SquadManager.teamList[oppTeamIndex],
                 matchOverStatus,
                  md.currentScore,
                  md.target,
                   saveLoadData.pointsTablexmlPath);
            // Takes oppMatchOverStatus, so for each match one team's row records a win and the
            // other's a loss, or both record a draw.
            sPointsTableData.SaveData(SquadManager.teamList[oppTeamIndex],
               SquadManager.teamList[playerTeamIndex],
                oppMatchOverStatus,
                 md.target,
                   md.currentScore,
                   saveLoadData.pointsTablexmlPath);
            // At count 9 the league is finished, and the player's team is eliminated if it is not
            // in the top playOffShortlistedTeamCount.
            if (PlayerPrefs.GetInt("TournamentLeagueMatchCount") == 9)
            {
                int leagueRank = CheckLeagueEndPoints(PlayerPrefs.GetInt("TournamentPlayerTeamIndex"));
                Debug.Log(leagueRank);
                if (leagueRank == 0)
                {
                    Debug.Log("S");
                    isTournamentWon = false;
                    tournamentOver = true;
                    forfeit.TournamentForfeit();
                }
            }
        }
        else if (PlayerPrefs.GetInt("TournamentLeagueMatchCount") > 9)
        {
            // Every playoff round except the Final is handled here. A loss in Qualifier1 moves the
            // team into the Eliminator, and a loss in any other round ends the tournament.
            if (!PlayerPrefs.GetString("TournamentPlayOff").Equals("Final"))
            {
                if (matchOverStatus.Equals("Won"))
                {


                }
                else if (matchOverStatus.Equals("Lost"))
                {
                    if (PlayerPrefs.GetString("TournamentPlayOff").Equals("Qualifier1"))
                    {
                        PlayerPrefs.SetString("TournamentPlayOff", "Eliminator");

                    }
                    else
                    {
                        tournamentOver = true;
                        isTournamentWon = false;
                        forfeit.TournamentForfeit();
                    }

                }
                else if (matchOverStatus.Equals("Draw"))
                {
                    // On a draw the higher league rank goes through. Ranks are 1-based, so >=
                    // puts the player's team out when it is placed lower.
                    int playerTeamRank = CheckLeagueEndPoints(PlayerPrefs.GetInt("TournamentPlayerTeamIndex"));
                    int oppTeamRank = CheckLeagueEndPoints(oppTeamIndex);
                    if (playerTeamRank >= oppTeamRank)
                    {
                        tournamentOver = true;
                        isTournamentWon = false;
                        forfeit.TournamentForfeit();
                    }
                }
            }
            else
            {
                // The Final always ends the tournament, and only a win counts toward the TWon
                // total.
                tournamentOver = true;
                if (matchOverStatus.Equals("Won"))
                {
                    isTournamentWon = true;
                    PlayerPrefs.SetInt("TWon", PlayerPrefs.GetInt("TWon") + 1);
                }
                else if (matchOverStatus.Equals("Draw"))
                {
                    isTournamentWon = false;
                    forfeit.TournamentForfeit();
                }
                else
                {
                    isTournamentWon = false;
                    forfeit.TournamentForfeit();
                }
            }


        }
        // Runs for every result, whether or not the tournament has ended.
        forfeit.TournamentMatchForfeit();
        // A forfeit skips the normal scorecard, so the scene's MatchCompletedUI continue handler
        // is called directly.
        if (isForfeit)
        {
            MatchCompletedUI matchCompletedUIObj = FindObjectOfType<MatchCompletedUI>();
            matchCompletedUIObj.ContiueBut();
        }




    }
}
