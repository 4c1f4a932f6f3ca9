/*
 * Turns a batting key or button press into the result of a delivery, then drives the shot visuals
 * and the end-of-over flow. Batting measures how long after the ball started the press came. It
 * picks a shot animation by comparing the pressed side with the side the pitch expects, and maps
 * the timing onto the shot meter's phase bands. That yields a score string, a shotIndex and a
 * runs-image index, with shotIndex 9 marking a miss. PlayShotEnumerator relies on the
 * currentShotAttr chosen by Batting to set the ball shadow's path and start WaitTime, which runs
 * the projectile and then the fielder or bowled animation. UpdateCurrentBall records the score and
 * handles the end of an over, and ResetBatting clears the per-ball flags.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using System;

public class PlayerShotSelection : MonoBehaviour
{
    /// <summary>
    /// Seconds between ballMovement.ballStartTime and the press, compared against the
    /// shotMeter.shortPhase bands.
    /// </summary>
    private float playerShortNoteTime;
    private ShotMeter shotMeter;
    private BallMovement ballMovement;
    /// <summary>
    /// Score for the current ball, one of "0", "2", "3", "4", "6" or "W".
    /// </summary>
    public string currentBallScore;
    public string currentwicketDownStatus;
    private MatchData md;
    private GameManager gm;
    private GameSceneUIManager gameSceneUIManager;
    private BowlingManager bm;
    public bool playerOut;
    public bool overEnd;
    public bool isButtonPressed;
    public bool shotPlayed;
    private PlayerAnimation playAnimScript;
    private AnimationManager animManager;
    private PitchManager pm;
    public bool wrongShot;
    public FielderData fielderData;
    public FieldingAttr currentShotAttr;
    /// <summary>
    /// Row into the animation's fieldingDataList: 0–3 for 2, 3, 4 and 6 runs, 4 for caught, 6 for
    /// bowled, and 9 for no shot, which has no fielding row.
    /// </summary>
    public int shotIndex;
    private BallShotProjectile ballProjectile;
    private StumpAnim stumpAnimScript;
    private GameUI gameUIScript;
    private BallShadow ballShadow;
    public string playerOutBatsmanStyle;
    public bool isBallMissed;
    private FielderManager fm;
    /// <summary>
    /// Index passed to CurrnetRunsShow: 0–3 for 2, 3, 4 and 6 runs, 4 for caught and 5 for bowled.
    /// </summary>
    public int runsImageIndex;
    private SoundManager sm;
    public SaveLoadGameData SLGD;
    public bool shotPressed;

    private void Awake()
    {
        shotMeter = FindObjectOfType<ShotMeter>();
        ballMovement = FindObjectOfType<BallMovement>();
        md = FindObjectOfType<MatchData>();
        gm = FindObjectOfType<GameManager>();
        
        gameSceneUIManager = FindObjectOfType<GameSceneUIManager>();
        bm = FindObjectOfType<BowlingManager>();
        playAnimScript = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAnimation>();
        animManager = FindObjectOfType<AnimationManager>();
        pm = FindObjectOfType<PitchManager>();
        ballProjectile = FindObjectOfType<BallShotProjectile>();
        stumpAnimScript = FindObjectOfType<StumpAnim>();
        gameUIScript = FindObjectOfType<GameUI>();
        ballShadow = FindObjectOfType<BallShadow>();
        fm = FindObjectOfType<FielderManager>();
        sm = FindObjectOfType<SoundManager>();
    }

    // Use this for initialization
    void Start()
    {
        // Loads fielding data only when none was assigned; the new instance exists just to call
        // Load, whose result replaces it.
        if (fielderData == null)
        {
            fielderData = new FielderData();
            fielderData = fielderData.Load();
        }
    }

    /// <summary>
    /// Key controler
    /// </summary>
    private void Update()
    {
        //left shot
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            Batting("Left");
        }
        //right shot
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            Batting("Right");
        }
    }

    public void Batting(string butName)
    {

        shotPressed = true;
        // A press before the ball is bowled only sets shotPressed and has no other effect.
        if (ballMovement.ballisBowled)
        {
            isButtonPressed = true;
            playerShortNoteTime = Time.time - ballMovement.ballStartTime;
            wrongShot = false;
            shotIndex = 0;
            // Shot buttons are disabled right away so that only one shot counts per ball.
            gameUIScript.ShotButtonStatus(false);

            // When either side is accepted, the chosen side's value is split into decimal digits
            // that overwrite currentShotAnim in order; for example 312 gives 3, 1, 2, and element
            // 1 becomes the shot animation.
            if (pm.currBallbutName.Equals("Both"))
            {
                int bothShotAnimValue = 0;

                if (butName.Equals("Right"))
                {
                    bothShotAnimValue = Mathf.FloorToInt(animManager.bothShotAnimValues[1]);
                }
                else
                {
                    bothShotAnimValue = Mathf.FloorToInt(animManager.bothShotAnimValues[0]);
                }
                char[] digits = bothShotAnimValue.ToString().ToCharArray();

                for (int i = 0; i < digits.Length; i++)
                {
                    animManager.currentShotAnim[i] = int.Parse(digits[i].ToString());
                }
                playAnimScript.shotAnimNum = animManager.currentShotAnim[1];
            }
            else if (butName.Equals(pm.currBallbutName))
            {
                playAnimScript.shotAnimNum = animManager.currentShotAnim[1];
            }
            else
            {
                wrongShot = true;
                playAnimScript.shotAnimNum = animManager.currentShotAnim[2];
            }

            //Shot score check according to the timing
            if (!wrongShot)
            {
                // Bands are tested in order, from shortPhase[0] up to shortPhase[8] and then
                // shotEndTime: too early is caught, then 2, 3, 4 and 6 in the centre, then 4, 3
                // and 2, then the late band, then caught again. Each band is (previous, current],
                // so a press exactly on a boundary lands in the earlier band.
                if (playerShortNoteTime <= shotMeter.shortPhase[0])
                {
                    currentBallScore = "W";
                    shotIndex = 4;
                    UpdateWicket("Caught Off");
                    md.playerCaught = true;
                    runsImageIndex = 4;
                }
                else if (playerShortNoteTime > shotMeter.shortPhase[0] && playerShortNoteTime <= shotMeter.shortPhase[1])
                {
                    currentBallScore = "2";
                    shotIndex = 0;
                    runsImageIndex = 0;
                }
                else if (playerShortNoteTime > shotMeter.shortPhase[1] && playerShortNoteTime <= shotMeter.shortPhase[2])
                {
                    currentBallScore = "3";
                    shotIndex = 1;
                    runsImageIndex = 1;

                }
                else if (playerShortNoteTime > shotMeter.shortPhase[2] && playerShortNoteTime <= shotMeter.shortPhase[3])
                {
                    currentBallScore = "4";
                    shotIndex = 2;
                    runsImageIndex = 2;
                }
                else if (playerShortNoteTime > shotMeter.shortPhase[3] && playerShortNoteTime <= shotMeter.shortPhase[4])
                {
                    currentBallScore = "6";
                    runsImageIndex = 3;
                    // Only the six band switches to animation currentShotAnim[0].
                    playAnimScript.shotAnimNum = animManager.currentShotAnim[0];
                    shotIndex = 3;

                }
                else if (playerShortNoteTime > shotMeter.shortPhase[4] && playerShortNoteTime <= shotMeter.shortPhase[5])
                {
                    currentBallScore = "4";
                    shotIndex = 2;
                    runsImageIndex = 2;
                }
                else if (playerShortNoteTime > shotMeter.shortPhase[5] && playerShortNoteTime <= shotMeter.shortPhase[6])
                {
                    currentBallScore = "3";
                    shotIndex = 1;
                    runsImageIndex = 1;
                }
                else if (playerShortNoteTime > shotMeter.shortPhase[6] && playerShortNoteTime <= shotMeter.shortPhase[7])
                {
                    currentBallScore = "2";
                    shotIndex = 0;
                  
                    runsImageIndex = 0;
                }
                else if (playerShortNoteTime > shotMeter.shortPhase[7] && playerShortNoteTime <= shotMeter.shortPhase[8])
                {
                    // In the late band, ballMissedTypeId 0 or 1 gives bowled and any other value
                    // gives caught.
                    if (pm.ballMissedTypeId == 1 || pm.ballMissedTypeId == 0)
                    {
                        shotIndex = 6;
                        currentBallScore = "W";
                        UpdateWicket("Bowled Off");
                        runsImageIndex = 5;
                    }
                    else
                    {
                        Debug.Log("S");
                        currentBallScore = "W";
                        shotIndex = 4;
                        UpdateWicket("Caught Off");
                        md.playerCaught = true;
                        runsImageIndex = 4;

                    }
                }
                else if (playerShortNoteTime > shotMeter.shortPhase[8] && playerShortNoteTime <= ballMovement.shotEndTime)
                {
                    currentBallScore = "W";
                    shotIndex = 4;
                    UpdateWicket("Caught Off");
                    md.playerCaught = true;
                    runsImageIndex = 4;
                }
                else
                {
                    // A press after shotEndTime scores a dot with shotIndex 9, so no fielding data
                    // is picked.
                    currentBallScore = "0";
                    shotIndex = 9;

                }

                if (shotIndex != 9)
                {
                    // shotAnimNum is 1-based, so it is reduced by one to pick the animation before
                    // shotIndex selects the fielding row.
                    currentShotAttr = fielderData.animationsList[playAnimScript.shotAnimNum - 1].fieldingDataList[shotIndex];
                }
            }
            //Miss shot
            else
            {
                shotIndex = 9;
            }

            // isBallMissed covers both wrong-side presses and presses after shotEndTime, since
            // both leave shotIndex at 9.
            if (shotIndex != 9)
            {
                isBallMissed = false;
            }
            else
            {
                isBallMissed = true;
            }
            playAnimScript.ShotAnimation();
        }
    }

    public void PlayShotEnumerator()
    {
        if (shotIndex != 9)
        {

            // Shots 1–4 get a moving shadow whose x positions are mirrored by mul = -1 for any
            // batsman not "Right Handed"; shot 0 and the wicket shots hide the shadow by making it
            // fully transparent.
            if (shotIndex == 1 || shotIndex == 2 || shotIndex == 3 || shotIndex == 4)
            {
                ballShadow.currCount = 2;
                float mul = md.currentBatsman.battingType.Equals("Right Handed") ? 1 : -1;
                ballShadow.currAngBallShotShadow = currentShotAttr.angleValues[0];
                ballShadow.shotStartPos = new Vector3(currentShotAttr.posValues[0]*mul, currentShotAttr.posValues[1], 0);
                ballShadow.shotTargetPos = new Vector3(currentShotAttr.posValues[2]* mul, currentShotAttr.posValues[3], 0);
                ballShadow.shotSpeed = currentShotAttr.speedValues[0];
            }
            else
            {
                ballShadow.gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
            }
            md.caughtFielderNum = currentShotAttr.fielderNumber;
            StartCoroutine(WaitTime(currentShotAttr.fielderAnimTime));
        }
    }

    /// <summary>
    /// The parameter receives fielderAnimTime and is first used as a projectile distance: the
    /// coroutine polls each frame until ballProjectile.distance exceeds it, and a value of 0 skips
    /// the wait.
    /// </summary>
    IEnumerator WaitTime(float distance)
    {
        shotPlayed = true;
        playAnimScript.shotStart = true;

        StartCoroutine(ballProjectile.ShotProjectile());
        if (distance != 0)
        {
            while (true)
            {
                if (ballProjectile.distance > distance)
                {
                    break;
                }
                
                yield return new WaitForEndOfFrame();
            }
        }

        if (currentShotAttr.fielderAnimNum != 0)
        {

            // fielderNumber is 1-based, hence the -1 when indexing fieldersList.
            fm.fieldersList[currentShotAttr.fielderNumber - 1].GetComponent<FielderAnim>().PlayFielderAnim(currentShotAttr.fielderAnimNum);
        }
        else if (shotIndex == 6)
        {
            //Bowled
            currentBallScore = "W";

            // In the bowled case the same fielderAnimTime value is also waited as seconds before
            // the ball's sortingOrder is raised to 10 and the stumps animate.
            yield return new WaitForSeconds(currentShotAttr.fielderAnimTime);
            ballMovement.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 10;
            sm.PlayBowledSound();
            stumpAnimScript.PlayStumpAnimation();
        }
    }



    /// <summary>
    /// The score is recorded and gm.CheckMatchOver runs before gm.matchOver is read below, so a
    /// ball that ends the match does not also start a new over.
    /// </summary>
    public void UpdateCurrentBall(string currentBallScore)
    {
        md.UpdateOver(currentBallScore);
        gm.CheckMatchOver();

        if (currentBallScore.Equals("W"))
        {
            playerOutBatsmanStyle = md.currentBatsman.battingType;
        }

        // A ball count of 0 after the score is recorded is taken as the over just finished.
        if (md.CurrentOverBallscount == 0 && !gm.matchOver)
        {
            Debug.Log("S");
            overEnd = true;
            md.OverEnd();
            bm.SelectBowler();
            // The next-over screen is queued only when nobody was out on this ball.
            if (!playerOut)
            {
                StartCoroutine(NextOverUI());
            }
        }
    }

    /// <summary>
    /// Waits frame by frame until ballMovement.currentBallOver is set, then two more seconds,
    /// before swapping the game UI for the next-over panel.
    /// </summary>
    IEnumerator NextOverUI()
    {
        while (true)
        {
            if (ballMovement.currentBallOver)
            {               
                yield return new WaitForSeconds(2.0f);
                gameSceneUIManager.gameUI.SetActive(false);
                gameSceneUIManager.nextOverUI.SetActive(true);

                sm.PlayOverEndSound();

                // Outside Campaign mode, the batsman id stored under SLGD.currentBatsmanIdKey is
                // copied to a per-mode key, for example LastOverPlayerIndex2 for mode 2.
                if (GameMode_UI.gameMode != (int)GameMode.Campaign)
                    PlayerPrefs.SetInt("LastOverPlayerIndex" + GameMode_UI.gameMode, PlayerPrefs.GetInt(SLGD.currentBatsmanIdKey));
                gameSceneUIManager.NextOverUI();

                break;
            }
            else
            {
                yield return new WaitForEndOfFrame();
            }
        }

    }

    /// <summary>
    /// Acts only if currentBallScore is already "W", so Batting sets the score before calling this.
    /// </summary>
    public void UpdateWicket(string wickDownType)
    {
        if (currentBallScore.Equals("W"))
        {
            playerOut = true;
            currentwicketDownStatus = wickDownType;
            md.wicketTown += 1;
        }
    }

    /// <summary>
    /// Clears the per-ball flags and returns the stumps to idle; wrongShot and shotIndex are reset
    /// at the start of Batting instead.
    /// </summary>
    public void ResetBatting()
    {
        shotPlayed = false;
        isBallMissed = false;
        isButtonPressed = false;
        stumpAnimScript.PlayIdleStumAnimation();
    }

    public void CurrentRunImageShow()
    {
        // Dot balls show no runs image.
        if (!currentBallScore.Equals("0"))
        {
            StartCoroutine(gameUIScript.CurrnetRunsShow(runsImageIndex));
        }
    }
}
