/*
 * Chooses the bowler and starts each delivery. Start sets the per-bowler over limit from the match
 * length, loads bowler details, picks the bowler through SelectBowler, and either starts the first
 * delivery or shows the entrance screen. Update polls GameManager.batsmanReady. When it is set,
 * the batting and ball are reset, the batsman's shot power is computed for the meter, and
 * BowlingOver maps the bowler's style to a ball-value table and draws a random pitch cell. The
 * pitch manager then fetches ball data and the bowler animation starts. The chosen bowler id is
 * kept in PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BowlingManager : MonoBehaviour
{
    [HideInInspector]
    public string[] pitchTypes = new string[] { "Yorker", "Good", "Bounce" };
    [HideInInspector]
    public string[] pitchLength = new string[] { "Left", "Center", "Right" };
    public Vector3[] fastOffSwing;
    public Vector3[] fastLegSwing;
    public Vector3[] fastSeam;
    public Vector3[] legSpin;
    public Vector3[] offSpin;
    public string[] bowlingTypeList = new string[] { "Fast Seam", "Fast In Swing", "Fast Out Swing", "Medium Fast", "Off Spin", "Leg Spin" };
    public string[] bowlingList = new string[] { "FS", "FIS", "FOS", "MF", "OS", "LS" };

    /// <summary>
    /// Percent split used by GetCurrentBatsmanShotPower: the bowling share shrinks toward 0 as
    /// bowler strength rises, and the difference moves to the batting share.
    /// </summary>
    public float shotMeterBattingPercent = 75;
    public float shotMeterBowlingPercent = 25;

    MatchData md;
    public List<SquadPlayer> bowlersList;
    public List<Player> bowlersAttributes;
    public List<string> bowlersName;
    public List<string> bowlersStyles;
    SaveLoadGameData saveLoadGameData;
    SquadPlayer currentBowler;
    GameManager gm;
    float bowlerOverLimit;
    int previousBowlerId;
    public float bowlerTime;
    public bool ballBowled;
    public bool ballPitched;
    PitchManager pm;
    BallMovement ballMove;
    ShotMeter shotMeter;
    PlayerShotSelection playerShot;
    public Player currBowlerAttribute;
    public float shortMeterDividerValue;
    public string currentBallPitchType;
    public Vector3[] currentBallValues;
    string[] currentBallType;
    AnimationManager animManager;
    public int bowlAnimNum;
    BowlerAnimation bowlAnimScript;
    public int bowlerTypeIndex;
    public int pitchTypeIndex;
    public int pitchLengthIndex;
    PlayerAnimation playAnimScript;
    public float ballmissedSpeed;
    int countVal;
    GameUI gameUIScript;
    GameSceneUIManager gameSceneUIManager;
    MatchEntranceUI matchEntranceUI;
    SoundManager sm;
    public TourPlayerEnergyListData tourEnergyListData;
    public BowlerAnimation bowlAnim;
    int battingPow;

    void Awake()
    {
        bowlersList = new List<SquadPlayer>();
        bowlersAttributes = new List<Player>();
        gm = FindObjectOfType<GameManager>();
        pm = FindObjectOfType<PitchManager>();
        ballMove = FindObjectOfType<BallMovement>();
        shotMeter = FindObjectOfType<ShotMeter>();
        playerShot = FindObjectOfType<PlayerShotSelection>();
        bowlAnimScript = FindObjectOfType<BowlerAnimation>();
        playAnimScript = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAnimation>();
        gameUIScript = FindObjectOfType<GameUI>();
        gameSceneUIManager = FindObjectOfType<GameSceneUIManager>();
        matchEntranceUI = FindObjectOfType<MatchEntranceUI>();
        sm = FindObjectOfType<SoundManager>();
        // A used batting card adds a flat 20 to the batsman's strength before the clamp in
        // GetCurrentBatsmanShotPower.
        battingPow = CardManager.usedBattingCard ? 20 : 0;
    }

    void Start()
    {
        md = FindObjectOfType<MatchData>();
        saveLoadGameData = FindObjectOfType<SaveLoadGameData>();
        animManager = FindObjectOfType<AnimationManager>();
        LoadTourEnergyXml();
        // Overs allowed per bowler: 1-over and 5-over matches allow 1, 10-over matches allow 2 and
        // 20-over matches allow 4; any other total leaves the limit at 0.
        if (md.totalOvers == 5)
        {
            bowlerOverLimit = 1;
        }
        else if (md.totalOvers == 10)
        {
            bowlerOverLimit = 2;
        }
        else if (md.totalOvers == 20)
        {
            bowlerOverLimit = 4;
        }
        else if (md.totalOvers == 1)
        {
            bowlerOverLimit = 1;
        }

        if (GameMode_UI.gameMode != (int)GameMode.Campaign)
        {
            saveLoadGameData.GetOppTeamBowlerDetails();
        }
        else
        {
            saveLoadGameData.GetCampaignBowlerDetails();
        }

        SelectBowler();

        // matchStart 0 skips the entrance: campaign shows its objective panel and waits, while
        // other modes start the first delivery through BatsmanWait(0).
        if (GameManager.matchStart == 0)
        {
            GameManager.instance.maincamera.SetActive(true);
            GameManager.instance.matchEntranceParent.SetActive(false);
            gameSceneUIManager.enranceUI.SetActive(false);
            if (GameMode_UI.gameMode == (int)GameMode.Campaign)
            {
                animManager.BackGroundActive(false);
                matchEntranceUI.objective.SetActive(true);
                matchEntranceUI.Weather.SetActive(false);
                gameSceneUIManager.enranceUI.SetActive(true);
                gameSceneUIManager.entranceUIDisplay.SetActive(true);
                gameUIScript.entranceUISkipBut.SetActive(false);
            }
            else
            {
                StartCoroutine(BatsmanWait(0));
            }
        }
        else
        {
            animManager.BackGroundActive(false);
            matchEntranceUI.objective.SetActive(false);
            matchEntranceUI.Weather.SetActive(true);
            GameManager.instance.maincamera.SetActive(false);
            GameManager.instance.matchEntranceParent.SetActive(true);
        }
        UpdateBowlerTxt();
        // Runs after UpdateBowlerTxt, so the entrance text copies the freshly built bowler label.
        matchEntranceUI.entrance_WeatherTxt.text = gameUIScript.bowlerNameTxt.text;
    }

    void Update()
    {
        Bowling();
    }

    void Bowling()
    {
        // batsmanReady is cleared before the pause check, so one set flag yields at most one
        // delivery, and a flag set while paused is dropped.
        if (gm.batsmanReady && !gm.matchOver)
        {
            gm.batsmanReady = false;
            if (!gm.gamePaused)
            {
                sm.ResetDefaultTransition();
                playerShot.playerOut = false;
                playerShot.overEnd = false;
                playerShot.ResetBatting();
                ballMove.ResetPosition();
                // Shot power is stored on MatchData before the prediction meter reads it;
                // BowlingOver then sets bowlAnimNum before it is passed to the bowler animation.
                md.currntBatsmanShotPower = GetCurrentBatsmanShotPower();
                shotMeter.PlayerShotPredictionMeter(md.currntBatsmanShotPower);
                BowlingOver();
                pm.GetBallData();
                playAnimScript.PlayerIdleAnimation();
                bowlAnimScript.BowlerAnimationStart(bowlAnimNum);
                ballBowled = true;
            }
        }
    }

    void BowlingOver()
    {
        // Each style sets the type index, the ball-value table, the animation table, the bowling
        // animation (2 for fast, 1 for spin) and the missed-ball speed; an unknown style keeps the
        // previous delivery's values.
        switch (currBowlerAttribute.bowlingType)
        {
            //Fast Seam
            case "Fast Seam":
                bowlerTypeIndex = 0;
                currentBallValues = fastSeam;
                animManager.currentAnimValues = animManager.seamAnimValues;
                bowlAnimNum = 2;
                ballmissedSpeed = 1.5f;
                break;
            //Fast InSwing
            case "Fast In Swing":
                bowlerTypeIndex = 1;
                currentBallValues = fastLegSwing;
                animManager.currentAnimValues = animManager.seamAnimValues;
                bowlAnimNum = 2;
                ballmissedSpeed = 2.0f;
                break;
            //Fast OutSwing
            case "Fast Out Swing":
                bowlerTypeIndex = 2;
                currentBallValues = fastOffSwing;
                animManager.currentAnimValues = animManager.seamAnimValues;
                bowlAnimNum = 2;
                ballmissedSpeed = 2.0f;
                break;
            //Medium Fast
            case "Medium Fast":
                bowlerTypeIndex = 3;
                currentBallValues = fastSeam;
                animManager.currentAnimValues = animManager.seamAnimValues;
                bowlAnimNum = 2;
                ballmissedSpeed = 1f;
                break;
            //Off Spin
            case "Off Spin":
                bowlerTypeIndex = 4;
                currentBallValues = offSpin;
                animManager.currentAnimValues = animManager.spinAnimValues;
                bowlAnimNum = 1;
                ballmissedSpeed = 0.8f;

                break;
            //Leg Spin
            case "Leg Spin":
                bowlerTypeIndex = 5;
                currentBallValues = legSpin;
                animManager.currentAnimValues = animManager.spinAnimValues;
                bowlAnimNum = 1;
                ballmissedSpeed = 0.8f;
                break;
            default:
                break;
        }

        animManager.wrongShotAnimValues = 35;

        // For left-handers both tables are copied with x and z swapped, which exchanges the first
        // and last pitch columns.
        if (md.currentBatsman.battingType.Equals("Left Handed"))
        {
            animManager.wrongShotAnimValues = 53;
            currentBallValues = AxisChange(currentBallValues);
            animManager.currentAnimValues = AxisChange(animManager.currentAnimValues);
        }

        // Two passes over the table. With 0, GetPitchvalues returns how many cells hold 1;
        // Random.Range(1, n+1) picks one of them, and the second call returns its "row,column".
        // E.g. rows (1,0,1),(0,1,0) give n = 3, and a pick of 2 yields "0,2".
        currentBallType = GetPitchvalues(currentBallValues, UnityEngine.Random.Range(1, int.Parse(GetPitchvalues(currentBallValues, 0)) + 1)).Split(new char[] { ',' });
        // The row becomes pitchTypeIndex and the x/y/z column (0–2) becomes pitchLengthIndex.
        pitchLengthIndex = int.Parse(currentBallType[1]);
        pitchTypeIndex = int.Parse(currentBallType[0]);

        // Each of the three pitch types sets the divider to 2; any other index keeps the prior
        // value.
        if (pitchTypeIndex == 0)
        {
            shortMeterDividerValue = 2;
        }
        else if (pitchTypeIndex == 1)
        {
            shortMeterDividerValue = 2;
        }
        else if (pitchTypeIndex == 2)
        {
            shortMeterDividerValue = 2;
        }
    }

    float GetCurrentBatsmanShotPower()
    {
        float shotPower = 0.0f;
        // Bowler strength 60 gives a bowling share of Lerp(25, 0, 0.6) = 10, so the batting share
        // is 75 + 15 = 90. Batsman strength 80 with an energy drop of 2 and a card gives 80 − 20 +
        // 20 = 80, clamped to 30–100 before PercentToValue applies the 90.
        float currentBowlingPercent = Mathf.Lerp(shotMeterBowlingPercent, 0, ((float)currBowlerAttribute.bowlingStrength / 100));       
        float currentBattingPercent = shotMeterBattingPercent + (shotMeterBowlingPercent - currentBowlingPercent);
        // Energy drop applies only in tour mode and costs 10 strength per point.
        int tourEnergyDrop = GameMode_UI.gameMode == (int)GameMode.TOUR_MODE ? GetTournamentEnergyForPlayer(md.currentBatsman.id) : 0;
        shotPower = Mathf.Clamp((md.currentBatsman.battingStrength - (tourEnergyDrop * 10)) + battingPow, 30, 100);
        shotPower = MathExtension.PercentToValue(currentBattingPercent, shotPower);
        return Mathf.Clamp(shotPower, 0, 100);
    }
    /// <summary>
    /// Loads only when the energy file exists; otherwise tourEnergyListData keeps whatever it
    /// already holds. A fresh instance is made first because Load is an instance method.
    /// </summary>
    public void LoadTourEnergyXml()
    {
        if (System.IO.File.Exists(saveLoadGameData.tourEnergyXmlPath))
        {
            if (tourEnergyListData == null)
            {
                tourEnergyListData = new TourPlayerEnergyListData();
            }
            tourEnergyListData = tourEnergyListData.Load(saveLoadGameData.tourEnergyXmlPath);
        }
    }
    int GetTournamentEnergyForPlayer(int playerId)
    {
        // The first entry with a matching id wins; a player not in the list has no drop.
        int energyDrop = 0;
        for (int i = 0; i < tourEnergyListData.tourPlayerEnergyList.Length; i++)
        {
            if (tourEnergyListData.tourPlayerEnergyList[i].id == playerId)
            {
                energyDrop = tourEnergyListData.tourPlayerEnergyList[i].energyDrop;
                break;
            }
        }
        return energyDrop;
    }

    public void SelectBowler()
    {
        int index = 0;

        // A stored bowler id means the bowler is reused from PlayerPrefs; only without one is a
        // new bowler drawn from those still under the over limit.
        if (!PlayerPrefs.HasKey(saveLoadGameData.currentBowlerIdKey))
        {
            if (GameMode_UI.gameMode != (int)GameMode.Campaign)
            {
                saveLoadGameData.GetOppTeamBowlerDetails();
            }
            else
            {
                saveLoadGameData.GetCampaignBowlerDetails();
            }
            var eligibleBowlers = GetEligibleBowlers();
            index = UnityEngine.Random.Range(0, eligibleBowlers.Count);
            // To avoid repeating the last bowler, the pick steps to a neighbour, going backwards
            // when at the end. With one eligible bowler that gives −1, and the clamp returns it to
            // 0, so the same bowler bowls.
            if (eligibleBowlers[index].id == previousBowlerId)
            {
                if (index == eligibleBowlers.Count - 1)
                {
                    index--;
                }
                else
                {
                    index++;
                }
            }
            index = Mathf.Clamp(index, 0, 11);
            currentBowler = eligibleBowlers[index];
            PlayerPrefs.SetInt(saveLoadGameData.currentBowlerIdKey, eligibleBowlers[index].id);
        }
        else
        {
            currentBowler = saveLoadGameData.GetCurrentBowlerData(currentBowler);
        }
        md.currentBowler = currentBowler;
        for (int i = 0; i < saveLoadGameData.oppTeamPlayers.Count; i++)
        {
            if (saveLoadGameData.oppTeamPlayers[i].id == currentBowler.id)
            {
                // Light Dark and Dark skins are both drawn with the Tan bowler colour.
                if (saveLoadGameData.oppTeamPlayers[i].skinColor == "Light Dark" || saveLoadGameData.oppTeamPlayers[i].skinColor == "Dark")
                {
                    bowlAnim.SetBowlerSkinColor("Tan");
                }
                else
                {
                    bowlAnim.SetBowlerSkinColor(saveLoadGameData.oppTeamPlayers[i].skinColor);
                }
                break;
            }
        }
        // previousBowlerId is refreshed from PlayerPrefs so the next fresh pick can avoid this
        // bowler.
        previousBowlerId = PlayerPrefs.GetInt(saveLoadGameData.currentBowlerIdKey);
        CurrentBowlerDetails();
    }

    public void UpdateBowlerTxt()
    {
        // Ids are 1-based positions in the custom-name and player lists. The label is the first
        // word's initial, the second word and the style code, e.g. an Off Spin bowler ends in
        // (OS).
        string[] bowlerPlayerName = saveLoadGameData.playerCustNameListData.customPlayersList[currentBowler.id - 1].playerName.Split(new string[] { " " }, StringSplitOptions.None);
        gameUIScript.bowlerNameTxt.text = bowlerPlayerName[0][0].ToString() + " " + bowlerPlayerName[1].ToString() + "(" + bowlingList[GetCurrentBowlerStyle(saveLoadGameData.playersListData.playersList[currentBowler.id - 1].bowlingType)].ToString() + ")";
    }
    void CurrentBowlerDetails()
    {
        for (int i = 0; i < bowlersAttributes.Count; i++)
        {
            // Keeps the last attribute entry whose id equals the stored bowler id; with no match,
            // currBowlerAttribute is left unchanged.
            if (bowlersAttributes[i].id == PlayerPrefs.GetInt(saveLoadGameData.currentBowlerIdKey))
            {
                currBowlerAttribute = bowlersAttributes[i];
            }
        }
    }

    List<SquadPlayer> GetEligibleBowlers()
    {
        var list = new List<SquadPlayer>();

        for (int i = 0; i < bowlersList.Count; i++)
        {
            if (bowlersList[i].overs < bowlerOverLimit)
            {
                list.Add(bowlersList[i]);
            }
        }
        Debug.Log("ELIGIBLE BOWLERS" + list.Count);
        return list;
    }

    public IEnumerator BatsmanWait(float time)
    {
        // overEnd is read before waiting, so its value at the call decides whether batsmanReady is
        // set.
        bool overEnd = playerShot.overEnd;
        yield return new WaitForSeconds(time);
        if (!overEnd)
        {
            gm.batsmanReady = true;
        }
    }

    /// <summary>
    /// With randVal 0, returns the count of cells whose floored value is 1. With randVal k ≥ 1,
    /// returns "row,column" of the k-th such cell in row-major order, or the total count if fewer
    /// than k exist.
    /// </summary>
    string GetPitchvalues(Vector3[] currentBallKeyvalue, int randVal)
    {
        string values = null;
        bool check = false;
        int count = 0;

        for (int i = 0; i < currentBallKeyvalue.Length; i++)
        {
            int[] intVal = new int[3] { Mathf.FloorToInt(currentBallKeyvalue[i].x), Mathf.FloorToInt(currentBallKeyvalue[i].y), Mathf.FloorToInt(currentBallKeyvalue[i].z) };
            for (int j = 0; j < 3; j++)
            {
                if (intVal[j] == 1)
                {
                    count++;
                }
                if (count == randVal && randVal != 0)
                {
                    check = true;
                    values = i.ToString() + "," + j.ToString();
                    return values;
                }
            }
        }
        if (check == false)
        {
            values = count.ToString();
        }
        return values;
    }

    Vector3[] AxisChange(Vector3[] valueArray)
    {
        // Builds a new array, leaving the caller's table untouched.
        Vector3[] valArr = new Vector3[valueArray.Length];
        for (int i = 0; i < valueArray.Length; i++)
        {
            valArr[i] = new Vector3(valueArray[i].z, valueArray[i].y, valueArray[i].x);
        }
        return valArr;
    }

    public int GetCurrentBowlerStyle(string currentBowlerStyle)
    {
        // Returns the position in bowlingTypeList, which lines up with the bowlingList codes; an
        // unmatched style gives 0.
        int index = 0;

        for (int i = 0; i < bowlingTypeList.Length; i++)
        {
            if (bowlingTypeList[i].Equals(currentBowlerStyle))
            {
                index = i;
                break;
            }
        }

        return index;
    }
}
