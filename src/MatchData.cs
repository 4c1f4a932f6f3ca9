using UnityEngine;
using System.Collections;
using System.Globalization;
/// <summary>
/// Per-scene match state. Awake caches scene references and copies the match settings from
/// GameManager, then restores the saved state of the current innings.
/// </summary>
public class MatchData : MonoBehaviour
{
    public int playerTeamIndex;                                 //Stores the User selected Team Index
    public int oppTeamIndex;                                    //Stores the Oppsition team Index
    public float totalOvers;                                    //stores the entire matches overs   
    public int stadiumIndex;                                    //Stadium num used for the Pitch Selection
    public int target;                                          //stores the Oppsition score or the match target for the player
    public int currentScore;                                    //stores the active player current team score
    public int currentOverCount;                                //holds the current Over count                                     
    public int CurrentOverBallscount;                           //holds the current Over Balls Count
    public float currentOver;                                   //holds the current Over
    public int wicketTown;                                      //holds the wicket down
    public int ProjectScore;
    public string[] overRunsBallByBall;                         //Hold the current over ball by ball runs scorded
    public string[] currentBatsmansName;                        //Show the current batsman name
    private SaveLoadGameData saveLoadData;                      //for accessing the save data functions
    public float runRate;                                       //stores the player current run rate
    public float reqRunRate;                                    //stores the player requierd run rate
    private GameUI gameUI;                                      //for accessing the Gameplay UI Funcitons
    public SquadPlayer[] currentBatsmans;                      //stores the current batsman
    private BowlingManager bM;                                  //for accessing the Bowlingmanager function
    public SquadPlayer currentBowler;                          //stores the current bowler 
    private GameSceneUIManager gameSceneUIManager;              //to get the local refs
    public float overCompleted;                                 //Float save to find the current over from Saves
    public Player[] currentPlayersAttributes;                   //stores the current batsman Attributes
    public Player currentBatsman;                               //Stores the current batsmsn from XML DATA
    public Player opponentBatsman;                              //Stores the oppent batsman from XML DATA
    public static MatchData instance;                           //for singleton instance
    private PlayerShotSelection playerShot;                     //For accessing the PlayerShotSelection Funcitons
    public float currntBatsmanShotPower;                        //Stores the current Batsman ShotPower
    private GameManager gm;                                     //For Accessing the GameManager
    private BallMovement ballMovement;                          //for accessing the BallMovement 
    private PlayerAnimation playerAnim;                         //for accessing the playeranimation
    private AnimationManager am;                                //for access the animationmanager
    public SquadPlayer currentBatsmasnSqudData;                //for sotres the current SquadPlayer   
    public bool playerFifty;                                    //check player fifty or not
    public bool playerHundered;                                 //check player hundered or not                      
    public bool playerBounceHit;                                //Check the player hit Bounds or not
    public bool playerCaught;                                   //check player catch                               
    public int caughtFielderNum;                                //fielder num
    public int matchSixCount;                                   //check the matchSixcount
    public int totalBallPerOver = 6;                            //balls in one over
    void Awake ()
    {
        // Set in Awake so other scripts can reach MatchData.instance from their own Start onwards.
        instance = this;                                                                        //Sets the instance
        gameUI = FindObjectOfType<GameUI>();                                                    //Sets the Gameplay UI Reference
        bM = FindObjectOfType<BowlingManager>();                                                //Sets the BowlingManager Reference
        gameSceneUIManager = FindObjectOfType<GameSceneUIManager>();                            //Sets the GameSceneUIManager Reference                                               
        playerShot = FindObjectOfType<PlayerShotSelection>();                                   //Sets the PlayerShotSelection Reference                                 
        ballMovement = FindObjectOfType<BallMovement>();                                        //Sets the BallMovement Reference                         
        gm = FindObjectOfType<GameManager> ();                                                  //Sets the GameManager Reference
        playerAnim = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAnimation>();//Sets the PlayerAnimation Reference
        am = FindObjectOfType<AnimationManager>();                                              //Sets the AnimationManager Reference
        playerTeamIndex = gm.playerTeamIndex;                                                   //set the player team index
        oppTeamIndex = gm.oppTeamIndex;                                                         //set the Opp team index
        totalOvers = gm.totalOvers;                                                             //set the total over
        stadiumIndex = gm.stadiumIndex;                                                         //set the stadium index
        target = gm.target;                                                                     //set the gamemanager target to match data target
        saveLoadData = FindObjectOfType<SaveLoadGameData>();                                    //Sets the SaveLoadGameData Reference
        // Must run after every reference above is found, because LoadCurrentData uses am, gameUI
        // and saveLoadData straight away.
        LoadCurrentData();                                                                      //load the current data
        // Runs after LoadCurrentData because that call replaces the currentBatsmans array, and
        // these statuses must land on the loaded batsmen.
        for (int i = 0; i < currentBatsmans.Length; i++)
        {
            currentBatsmans[i].batsmanStatus = "NotOut";
        }
    }
    void Start()
    {
        matchSixCount = saveLoadData.GetSixMatchCount();                     //get the six data from Matchsixcount variable
        gameUI.totalSixTxt.text = matchSixCount.ToString();                                     //Update the TotalSixText
    }

    /// <summary>
    /// Updates the current Batsman Score
    /// </summary>
    public void UpdateTotalScore()
    {
        // SetTotalRuns hands back the stored total, and that value replaces the local score.
        currentScore = saveLoadData.SetTotalRuns(currentScore);
    }

    /// <summary>
    /// Loads the data on first over.
    /// </summary>
    public void LoadCurrentData()
    {
        currentOver = saveLoadData.GetOversCount();                                     //Sets the OverCount
        InitialOverSetup();                                                              //set initial over data
        wicketTown = saveLoadData.GetWicketsDownCount();                                //get the wicket count
        currentScore = saveLoadData.GetTotalRuns();                                     //Score on current over
        currentBatsmans = saveLoadData.GetCurrentBatsmanData();                        //Gets the Current batsmanData
        am.ResetAllAnimation();
        UpdateCurrentBatsmanName();                                                     //Update the BatsmanName
        gameUI.MatchSummaryTxt();                                                       //TO Show the MatchSummaryText
        gameUI.UpdateCurrentBatsmantText();                                             //To Show the current batsmanName and Score              
        UpdateEachBallRuns();                                                           // one ball update
        UpdateRunRate();                                                                // to update the runrate


    }

    /// <summary>
    /// Initals the over setup.
    /// </summary>
    private void InitialOverSetup()
    {
        // Overs are kept as an "overs.balls" float, so 3.4 means 3 overs and 4 balls, not 3.4
        // overs.
        float newOver = currentOver + saveLoadData.SetOversCount();                    //updates the current over count
        // Example: 3.4 gives 22 balls, so currentOverCount is 3 and CurrentOverBallscount is 4.
        int ballsBowled = MathExtension.CalculateBallsBowled(newOver);                 //Calculate the total balls bowled in overs
        currentOverCount = ballsBowled / 6;                                            // calculate the current over according to 6 by taking some reminder also 
        CurrentOverBallscount = ballsBowled % 6;                                       //Divide the over to balls by ball over
        // No balls bowled into the over means a new over has started, so the ball-by-ball strip is
        // cleared.
        if (CurrentOverBallscount == 0)
        {
            saveLoadData.ResetCurrentOverBallsByBallText();
        }

        if (CurrentOverBallscount == 6)
        {
            Debug.Log("S");
            currentOverCount++;                                                        //update the current over count
            CurrentOverBallscount = 0;                                                 //set ball over to 0 if overs got completed
        }
    }

    /// <summary>
    /// Updates the each over balls by ball with parameter
    /// </summary>
    /// <param name="currentBallRun">Current ball run.</param>
    public void UpdateOver(string currentBallRun)
    {
        // Rebuilds the counters from the saved overs first, so the increment below counts this
        // ball on top of the stored state.
        InitialOverSetup();
        CurrentOverBallscount++;
        saveLoadData.SetCurrentOverBallsByBall(currentBallRun);                     //sets the current ball run
        UpdateEachBallRuns();                                                       //Updates the each ball run
        gameUI.UpdateEachBallUI();                                                  //Updates the each ball in UI
        currentBowler = saveLoadData.SetBowlerDataForEachBall(currentBowler);      //Sets the current bowler data for each ball
        UpdateTotalScore();                                                         //Updates the current total score
        gameUI.MatchSummaryTxt();                                                   //To show the match Summary at the last line
        // The returned array replaces the local batsmen, so later name and score text shows the
        // figures after this ball.
        currentBatsmans = saveLoadData.SetDataFromPlayerPrefsEachBall(currentBatsmans);//Update the PlayerPref's batsman data on eachball
        UpdateCurrentBatsmanName();                                                 //Update the batsma's name
        gameUI.UpdateCurrentBatsmantText();                                         //Update the current batsman text   
        UpdateRunRate();                                                            //update the runrate 
        gameUI.UpdateRunRate();                                                     //Update runrate on UI
        gameUI.totalSixTxt.text = matchSixCount.ToString();                                  //Update the SixText 
        // Runs before the over rollover below, so a wicket sees the ball count of the current
        // over.
        CheckPlayerOut();                                                           //Check the player if he is out during the each ball
        // The sixth ball closes the over, and the counters roll over to the next over with no
        // balls bowled.
        if (CurrentOverBallscount == 6)
        {
            currentOverCount++;                                                     //update the current over count
            CurrentOverBallscount = 0;                                              //set ball over to 0 if overs got completed

            gameUI.MatchSummaryTxt();                                               //To show the match summary text
            
            
        }
        // Packs the position back into "overs.balls" form, e.g. 3 overs and 5 balls become 3.5,
        // and a finished 4th over becomes 4.0.
        overCompleted = float.Parse(currentOverCount.ToString() + "." + CurrentOverBallscount.ToString(), CultureInfo.InvariantCulture);         //To save the data for save over for next play
    }
    
    /// <summary>
    /// Checks the player out.
    /// </summary>
    void CheckPlayerOut()
    {
      
        // On a wicket the figures are saved, this over's ball keys are removed and the next
        // batsman's keys are set before the data is reloaded.
        if (playerShot.playerOut)
        {
            currentBatsmanStatusUpdate();                 
            SaveCurrentDataInXml();
            // Passes the current ball count so that only the balls saved so far in this over are
            // deleted.
            saveLoadData.DeleteEachBAllPlayerPrefskey(CurrentOverBallscount);           //delete the saved balls by balls         
            saveLoadData.WicketDownUpdatePlayerPrefsKey();                              //to save new batsman data in separate key
            saveLoadData.LoadDataFromXml();
            StartCoroutine(PlayerOutUI());

        }
    }

    /// <summary>
    /// Players the out UI.
    /// </summary>
    /// <returns>The out UI.</returns>
    IEnumerator PlayerOutUI()
    {
        // Polls once per frame until the ball has finished and the out animation has exited. It
        // then waits half a second and swaps the game UI for the scorecard.
        while (true)
        {
            if (ballMovement.currentBallOver && playerAnim.playerOutExit)
            {
                yield return new WaitForSeconds(0.5f);
                gameSceneUIManager.gameUI.SetActive(false);                             //deactive the gameui
                gameSceneUIManager.scoreCardUI.SetActive(true);                        //set the scorecard ui active
                gameSceneUIManager.ScoreBoardUI();                                      //load the score board ui
             

                yield break;

            }

            yield return new WaitForEndOfFrame();

        }

       
    }

    /// <summary>
    /// Overs the end.
    /// </summary>
    public void OverEnd()
    {

        // On a wicket, CheckPlayerOut has already saved and reloaded the data, so this block only
        // runs when the batsman survived the last ball.
        if (!playerShot.playerOut)
        {
            checkMaidenOver();
            currentBatsmanStatusUpdate();                           //batsman status updated if not out
            SaveCurrentDataInXml();                                 //save the xml data
            saveLoadData.LoadDataFromXml();
        }
        // A completed over has a full six ball keys to clear.
        saveLoadData.DeleteEachBAllPlayerPrefskey(totalBallPerOver );//delete the last over data
        saveLoadData.OverchangeUpdatePlayerPrefsKey();                                   //Updates the next over player pref keys
        Debug.Log("OverEnd");
     
    }


    /// <summary>
    /// Overs the end each ball text reset.
    /// </summary>
    public void OverEndEachBallTextReset()
    {
        saveLoadData.ResetCurrentOverBallsByBallText();                                         //sets the balls by ball text to default
        UpdateEachBallRuns();
        gameUI.UpdateEachBallUI();
    }

    /// <summary>
    /// CHecks the maiden over.
    /// </summary>
    void checkMaidenOver()
    {
        // A maiden is counted only once the over has rolled over to zero balls and the over
        // conceded no runs.
        if (CurrentOverBallscount == 0)
        {
            if (saveLoadData.GetCurrentOverRuns() == 0)
            {
                currentBowler.maidens++;
            }
        }
    }

    /// <summary>
    /// Updates the each ball runs.
    /// </summary>
    void UpdateEachBallRuns()
    {
        overRunsBallByBall = saveLoadData.GetCurrentOverBallsByBall();                        //Sets the each ballruns
    }


    /// <summary>
    /// Updates the name of the current batsman.
    /// </summary>
    void UpdateCurrentBatsmanName()
    {
        for (int i = 0; i < currentBatsmans.Length; i++)
        {
            // Only the batsman whose id matches the saved current-batsman key gets the star.
            if (currentBatsmans[i].id == PlayerPrefs.GetInt(saveLoadData.currentBatsmanIdKey))
            {
                // Appends the runs and balls to the text already held, e.g. "   23 (17)".
                currentBatsmansName[i] = currentBatsmansName[i] + "   " + currentBatsmans[i].runScored.ToString() +" (" + currentBatsmans[i].ballsTaken + ")";
                gameUI.currentBatsmanStars[i].SetActive(true);
            }
            else
            {
                currentBatsmansName[i] = currentBatsmansName[i] + "   " + currentBatsmans[i].runScored.ToString() + " (" + currentBatsmans[i].ballsTaken + ")";
                gameUI.currentBatsmanStars[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Updates the run rate.
    /// </summary>
    void UpdateRunRate()
    {
        // Example: 3 overs and 4 balls are 22 balls, which convert to 3.4.
        float oversBowled = MathExtension.BallsToOver(currentOverCount * 6 + CurrentOverBallscount);    //Converts ball to over
        // Example: in a 5-over match at 3 overs and 4 balls, this gives 2 balls left in this over
        // plus 6 from the last over, so 8.
        int remainingBalls = MathExtension.FindRemainingBalls(totalOvers, CurrentOverBallscount, currentOverCount);     //get the remianing balls
        runRate = MathExtension.TeamRunRate(oversBowled, currentScore);                        //get the team runrate
        // The required rate is worked from gm.oppTotalRuns minus the current score, spread over
        // the balls remaining.
        reqRunRate = MathExtension.TeamRunRate(MathExtension.BallsToOver(remainingBalls), gm.oppTotalRuns - currentScore); //get the requried runrate
        // Adds the current rate applied to the remaining balls to the current score.
        ProjectScore = MathExtension.ProjectedScore(currentScore, remainingBalls, runRate);                 //projecting score
    }

    /// <summary>
    /// Saves the current data in xml.
    /// </summary>
    public void SaveCurrentDataInXml()
    {
        saveLoadData.SaveDatatoXml(currentBatsmans,currentBowler);                                     //updates the currentbatsmen data to xml and reload the data
    }

    /// <summary>
    /// Currents the batsman status update.
    /// </summary>
    public void currentBatsmanStatusUpdate()
    {
        // The dismissed batsman's status is the wicket type followed by the bowler's name. The
        // other batsman is marked "NotOut".
        if (playerShot.playerOut)
        {
            for (int i = 0; i < currentBatsmans.Length; i++)
            {
                if (currentBatsmans[i].id == PlayerPrefs.GetInt(saveLoadData.currentBatsmanIdKey))
                {
                    currentBatsmans[i].batsmanStatus = playerShot.currentwicketDownStatus+" "+bM.currBowlerAttribute.playerName;
                }
                else
                {
                    currentBatsmans[i].batsmanStatus = "NotOut";
                }
            }

          
        }
        else
        {
            for (int i = 0; i < currentBatsmans.Length; i++)
            {
                currentBatsmans[i].batsmanStatus = "NotOut";
            }
        }
    }
}
