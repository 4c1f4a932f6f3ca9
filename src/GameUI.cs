/*
 * Runs the in-match HUD from MatchData: team names, batsman names, the ball-by-ball strip, the
 * score and a status line that rotates by ball count or shows the campaign mission goal. It tints
 * the labels with the chosen UI colour. It pauses the game, enables or disables the shot buttons,
 * swaps their sprites for the batsman's hand and plays the shrinking run-number popup. It also
 * ends the entrance sequence by turning on the main camera and starting the batsman's wait.
 * References are gathered in Awake so Start and calls from other scripts can use them.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Playables;
using UnityEngine.Networking;

public class GameUI : MonoBehaviour
{
    public Text[] OverBallsTxt;
    public Text currentScoreTxt;
    public Text currentOverTxt;
    public Text[] currentBatsmanTxt;
    public Text runRatetxt;
    public Text teamNameTxt;
    public Text bowlerNameTxt;
    public Text oppTeamScoreTxt;
    MatchData md;
    GameManager gm;
    GameSceneUIManager gameSceneUIManager;

    public GameObject currentRunsImage;
    public GameObject[] gameUILabel;
    public GameObject[] controlButtons;
    public AnimationCurve highLightedTextCurve;
    ColorAttribute colorAttri;
    public GameObject[] currentBatsmanStars;
    BowlingManager bm;
    AnimationManager animManager;

    public PlayableDirector entranceCinematics;

    public Sprite[] controlButSprites;
    [HideInInspector]
    public Sprite[] numSprites;

    public Image totalSixLabel;
    public Text totalSixTxt;

    public GameObject entranceUISkipBut;
    public GameObject[] crackers;

    GamePitchBackground gamePitchBackground;

    SaveLoadGameData saveLoadData;


    void Awake()
    {
        md = FindObjectOfType<MatchData>();
        gm = FindObjectOfType<GameManager>();
        gameSceneUIManager = FindObjectOfType<GameSceneUIManager>();
        colorAttri = FindObjectOfType<ColorAttribute>();
        bm = FindObjectOfType<BowlingManager>();
        animManager = FindObjectOfType<AnimationManager>();
        gamePitchBackground = FindObjectOfType<GamePitchBackground>();
        saveLoadData = FindObjectOfType<SaveLoadGameData>();
        LoadNumbersImages();



    }
    // Use this for initialization
    void Start()
    {
        // Team indexes from MatchData pick the names; the opponent line adds the target in
        // brackets.
        teamNameTxt.text = SquadManager.teamList[md.playerTeamIndex];
        oppTeamScoreTxt.text = SquadManager.teamList[md.oppTeamIndex] + "(" + GameManager.instance.target.ToString() + ")";

        // In campaign only the first-chase-down mission keeps the opponent and target line.
        if (GameMode_UI.gameMode == (int)GameMode.Campaign && gm.campObjectiveType!=MissionType.FIRST_CHASEDOWN)
        {
            oppTeamScoreTxt.text = string.Empty;
        }
       

        SetUIColor();
        UpdateEachBallUI();
        UpdateCurrentBatsmantText();
        UpdateRunRate();

    }

    // Update is called once per frame
    void Update()
    {
    }
    public void UpdateEachBallUI()
    {
        for (int i = 0; i < OverBallsTxt.Length; i++)
        {
            // MatchData must hold at least as many ball entries as there are text slots.
            OverBallsTxt[i].text = md.overRunsBallByBall[i];
        }
    }

    public void MatchSummaryTxt()
    {
        currentScoreTxt.text = md.currentScore.ToString() + "/ " + md.wicketTown;
        currentOverTxt.text = md.currentOverCount.ToString() + "." + md.CurrentOverBallscount.ToString();
    }

    public void UpdateCurrentBatsmantText()
    {
        for (int i = 0; i < currentBatsmanTxt.Length; i++)
        {
            currentBatsmanTxt[i].text = md.currentBatsmansName[i];
        }

    }

    public void UpdateRunRate()
    {
        if (GameMode_UI.gameMode != (int)GameMode.Campaign)
        {
            // Outside campaign the line rotates by ball count: 0, 3 and 6 show the projected
            // score, 2 and 4 the chase status, and 1 and 5 the run rate.
            if (md.CurrentOverBallscount % 3 == 0)
            {
                runRatetxt.text = "Projected Score : " + md.ProjectScore.ToString();
            }
            else
            {
                if (md.CurrentOverBallscount % 2 == 0)
                {
                    // Overs are rebuilt as a decimal string and parsed with the invariant culture
                    // so the point is read the same on any device locale, e.g. 4 overs and 2 balls
                    // become 4.2.
                    float currentOvers = float.Parse(md.currentOverCount.ToString() + "." + md.CurrentOverBallscount.ToString(), CultureInfo.InvariantCulture);
                    int scoreGap = md.target - md.currentScore;
                    if (scoreGap > 0)
                    {
                        // Asks for the gap plus one: with a target of 150 and 140 scored, it needs
                        // 11 runs.
                        runRatetxt.text = "Need " + (scoreGap + 1) + " Runs From " + (MathExtension.CalculateBallsBowled(md.totalOvers) - MathExtension.CalculateBallsBowled(currentOvers)) + " Balls";
                    }

                    else if (scoreGap == 0)
                    {
                        runRatetxt.text = "Match Tie";
                    }
                    else
                    {
                        // Counted as ten wickets less those fallen.
                        runRatetxt.text = "Won by " + (10 - md.wicketTown) + " Wickets";
                    }
                }
                else
                {
                    runRatetxt.text = "RunRate    :   " + md.runRate.ToString();
                }
            }

            if (gm.matchOver)
            {
            }
        }
        else
        {
            switch (gm.campObjectiveType)
            {
                case MissionType.FIRST_CHASEDOWN:
                    int scoreGap = md.target - md.currentScore;
                    float currentOvers = float.Parse(md.currentOverCount.ToString() + "." + md.CurrentOverBallscount.ToString(), CultureInfo.InvariantCulture);
                    runRatetxt.text = "Need " + (scoreGap + 1) + " Runs From " + (MathExtension.CalculateBallsBowled(md.totalOvers) - MathExtension.CalculateBallsBowled(currentOvers)) + " Balls";
                    break;
                case MissionType.PARTICULAR_BATSMAN_PAIR:
                    // The mission's player ID indexes the custom players list from one. The name
                    // is split on spaces and shown as the first word's initial and the second
                    // word, so it must have at least two words.
                    string[] playerName = saveLoadData.playerCustNameListData.customPlayersList[gm.campParticularPlayerID-1].playerName.Split(' ');
                     // Runs count only while that player is among the current batsmen; otherwise
                     // the full objective is shown.
                     int runsNeeded = gm.campObjectiveVal- GetParticularPlayerCurrentRun(gm.campParticularPlayerID);
                    if (runsNeeded > 0)
                    {
                        runRatetxt.text = "Get " + runsNeeded + " Runs with " + playerName[0][0] + " " + playerName[1];
                    }
                    else
                    {
                        runRatetxt.text=" Task Completed";
                    }
                    break;
                case MissionType.RUN_CHASE:
                    int needVal = gm.campObjectiveVal - md.currentScore;
                    runRatetxt.text = "Get " + needVal + " Runs to complete the Task";
                    break;
                case MissionType.SIX_HITTING:
                    int sixVal = gm.campObjectiveVal - md.matchSixCount;
                    runRatetxt.text= "Need "+sixVal+" More Six";
                    break;
                case MissionType.DONT_LOSE_WICKET:
                    runRatetxt.text= "Don't Lose Wicket";
                    break;
                default:
                    break;
            }
            
        }
    }

    /// <summary>
    /// Returns the runs of the current batsman with this ID, or 0 when no current batsman matches.
    /// </summary>
    public int GetParticularPlayerCurrentRun(int id)
    {
        int runs = 0;

        for (int i = 0; i < md.currentBatsmans.Length; i++)
        {
            if (id == md.currentBatsmans[i].id)
            {
                runs = md.currentBatsmans[i].runScored;
                break;
            }
        }

        return runs;
    }

    public void PauseBut()
    {
        gm.gamePaused = true;
        // A time scale of zero freezes deltaTime and WaitForSeconds; GamePauseUI.ResumeBut
        // restores it.
        Time.timeScale = 0;
        gameSceneUIManager.gameUI.SetActive(false);
        gameSceneUIManager.gamePauseUI.SetActive(true);
    }

    public void ShotButtonStatus(bool status)
    {
        for (int i = 0; i < controlButtons.Length; i++)
        {
            controlButtons[i].GetComponent<Button>().interactable = status;

        }

    }

    /// <summary>
    /// Shows the run sprite at the given index and shrinks it from full size to nothing along the
    /// curve. It hides the image once the curve value reaches 1, so a curve that never reaches 1
    /// keeps the loop running.
    /// </summary>
    public IEnumerator CurrnetRunsShow(int currentSpriteIndex)
    {

        float interpolate = 0f;
        float speed = 1f;
        float acc = 0f;
        currentRunsImage.SetActive(true);
        currentRunsImage.GetComponent<Image>().sprite = numSprites[currentSpriteIndex];
        currentRunsImage.GetComponent<RectTransform>().sizeDelta = SetSize(numSprites[currentSpriteIndex]);
        RectTransform currentRect = currentRunsImage.GetComponent<RectTransform>();
        do
        {
            acc += Time.deltaTime * speed;
            interpolate = highLightedTextCurve.Evaluate(acc);
            currentRect.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, interpolate);
            yield return new WaitForEndOfFrame();
        } while (interpolate < 1f);

        currentRunsImage.SetActive(false);
    }

    /// <summary>
    /// Fixes the height at 80 and derives the width from the sprite's aspect: a 2 by 1 sprite gives
    /// 160 by 80.
    /// </summary>
    public static Vector2 SetSize(Sprite spr)
    {

        float height = 80;
        Vector2 size = new Vector2(height * (spr.bounds.size.x / spr.bounds.size.y), height);
        size.x = spr.bounds.size.x / spr.bounds.size.y * height;
        return size;
    }

    void SetUIColor()
    {
        totalSixLabel.color = colorAttri.uIColor[GameManager.instance.uiColorIndex];
        for (int i = 0; i < gameUILabel.Length; i++)
        {

            for (int j = 0; j < gameUILabel[i].transform.childCount; j++)
            {
                // Label 1 tints only children 0 to 2; its children from index 3 on keep their
                // colour.
                if (i == 1 && j == 3)
                {
                    break;
                }
                gameUILabel[i].transform.GetChild(j).GetComponent<Image>().color = colorAttri.uIColor[GameManager.instance.uiColorIndex];

                // The first child of each label is darkened to 70 percent of the colour's HSV
                // brightness, keeping hue and saturation.
                if (j == 0)
                {
                    float[] h = new float[3];
                    Color.RGBToHSV(gameUILabel[i].transform.GetChild(j).GetComponent<Image>().color, out h[0], out h[1], out h[2]);
                    gameUILabel[i].transform.GetChild(j).GetComponent<Image>().color = Color.HSVToRGB(h[0], h[1], MathExtension.PercentToValue(70f, h[2]));
                }

            }

        }

    }

   public void MatchEntrance_ContinueBut()
    {
        GameManager.instance.matchEntranceParent.SetActive(false);
        gameSceneUIManager.enranceUI.SetActive(false);
        GameManager.instance.maincamera.SetActive(true);
        animManager.BackGroundActive(true);
        // Campaign matches skip the sponsor TV.
        if (GameMode_UI.gameMode != (int)GameMode.Campaign)
        {
            gamePitchBackground.LoadTv();

        }
        StartCoroutine(bm.BatsmanWait(0));
    }

    public void EntranceSkipBut()
    {
        entranceCinematics.Stop();
        GameManager.instance.matchEntranceParent.SetActive(true);

    }

    public void ChangeControlButSprites(string currentBatsmanStyle)
    {
        // "Right Handed" keeps buttons 0 and 1 on sprites 0 and 1 and any other style swaps them;
        // the map has two entries, so controlButtons must not hold more than two buttons.
        int[] index = currentBatsmanStyle.Equals("Right Handed") ? new int[] { 0, 1 } : new int[] { 1, 0 };

        for (int i = 0; i < controlButtons.Length; i++)
        {
            controlButtons[i].GetComponent<Image>().sprite = controlButSprites[index[i]];
        }
    }

    void LoadNumbersImages()
    {
        object[] numSpriteLoad;
        // The index passed to CurrnetRunsShow refers to the order in which Resources.LoadAll
        // returns these sprites.
        numSpriteLoad = Resources.LoadAll("Textures/Numbers", typeof(Sprite));
        numSprites = new Sprite[numSpriteLoad.Length];

        for (int i = 0; i < numSpriteLoad.Length; i++)
        {
            numSprites[i] = (Sprite)numSpriteLoad[i];
        }
    }
    public void CrackersStatus(bool status)
    {
        for (int i = 0; i < crackers.Length; i++)
        {
            crackers[i].SetActive(status);
        }
    }
}
