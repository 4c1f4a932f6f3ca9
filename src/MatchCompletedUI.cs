/*
 * Drives the end-of-match screen and its cash reward. GetManoftheMatchDetails must run first: it
 * sets result, the summary and the top scorer's name, which UpdateTournamentOverTxt and
 * MatchCompletedUILoad read. MatchCompletedUILoad asks RewardManager for amounts. Outside
 * campaigns, TextShow counts each reward up and then TotalCash credits the sum. In campaigns a win
 * credits only the first reward. The reward button is two-step: while reward is false it plays
 * TextMovement, and after that ContiueBut picks the next scene by game mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;

public class MatchCompletedUI : MonoBehaviour
{
    public GameObject matchCompltedCanvas;
    public Text manofTheMatchTxt;
    public Text matchSummaryTxt;
    public Text[] CashRewardTxts;
    public Text sixCountTxt;
    public GameObject[] textCashImg;
    public Text totalCashTxt;
    public GameObject totalCashIcon;

    MatchData md;
    SaveLoadGameData saveLoadGameData;
    SquadListData squadListData;
    GameManager gm;
    public Text matchStatusTxt;

    string manOftheMatchPlayerName;
    string matchSummary;

    public AnimationCurve textShowCurve;
    public AnimationCurve textMovementXCurve;
    public AnimationCurve textMovementYCurve;
    public AnimationCurve totalCashvalIncrease;
    RewardManager rm;

    string result;
    public GameObject rewardBut;
    public GameObject moveTxt;
    public Text totalMoneyTxt;

    /// <summary>
    /// False while the reward fly-in animation has not played; RewardBut uses it to choose between
    /// animating and leaving.
    /// </summary>
    bool reward;
    public Texture[] xpcards;
    public GameObject[] totalUIElements;
    Material questionMarkMat;

    public SpriteRenderer[] playerBodyImgRend;
    public SpriteRenderer[] playerHandImgRend;
    public SpriteRenderer[] playerPantImgRend;
    ColorAttribute colorAttri;

    public GameObject[] cardElements;
    public GameObject[] bonousDiableTxt;
    public GameObject[] campFailedDisbleObjs;
    public GameObject statusBox;

    InterstitialsAd interstiad;
    GameUI gameUI;
    SoundManager sm;
    public GameObject doubleReward;
    // Use this for initialization
    void Start()
    {
        // Scene objects are looked up once here, and every later method assumes they exist.
        md = FindObjectOfType<MatchData>();
        saveLoadGameData = FindObjectOfType<SaveLoadGameData>();
        gm = FindObjectOfType<GameManager>();
        rm = FindObjectOfType<RewardManager>();
        // The material of totalUIElements[4] shows the earned card and is faded through its
        // _TransVal property.
        questionMarkMat = totalUIElements[4].GetComponent<MeshRenderer>().material;
        colorAttri = FindObjectOfType<ColorAttribute>();
        interstiad = FindObjectOfType<InterstitialsAd>();
        gameUI = FindObjectOfType<GameUI>();
        sm = FindObjectOfType<SoundManager>();
    }

    public void ContiueBut()
    {
        if (GameMode_UI.gameMode == (int)GameMode.CUSTOM_MODE)
        {
            SceneLoad.LoadMethod("FriendlyTeamSelect", this);
        }
        else if (GameMode_UI.gameMode == (int)GameMode.Campaign)
        {
            CamPaignManager.isMatchStart = false;
            if (gm.Won)
            {
                // A new level unlocks only when the level just won is the highest one unlocked;
                // e.g. camPaignNO 3 with CampaignLevel 2 unlocks, unless the campaign is over.
                if (CamPaignManager.camPaignNO - 1 == PlayerPrefs.GetInt("CampaignLevel") && !gm.campOver)
                {
                    CamPaignUI.unlockNewLevel = true;
                }
                SceneLoad.LoadMethod("CampaignNews", this);
            }
            else
            {
                SceneLoad.LoadMethod("CamPaign", this);
            }
        }
        else if (GameMode_UI.gameMode == (int)GameMode.TOUR_MODE)
        {
            if (!gm.tournamentOver)
            {
                // A saved points table means the tournament goes on, so the schedule opens;
                // without it the player goes back to mode selection.
                if (File.Exists(saveLoadGameData.pointsTablexmlPath))
                {
                    Debug.Log("A1");
                    SceneLoad.LoadMethod("TournamentMatchSchedule", this);
                }
                else
                {
                    Debug.Log("W1");
                    SceneLoad.LoadMethod("GameMode", this);
                }
            }
            else
            {
                // Only a won final runs TournamentForfeit and opens the winner scene; every other
                // tournament end returns to mode selection.
                if (PlayerPrefs.GetString("TournamentPlayOff").Equals("Final") && gm.matchOverStatus.Equals("Won"))
                {
                    Debug.Log("A2");
                    ForfeitScript forfeit = new ForfeitScript();
                    forfeit.TournamentForfeit();
                    SceneLoad.LoadMethod("TournamentWon", this);
                }
                else
                {
                    Debug.Log(gm.matchOverStatus);
                    Debug.Log(PlayerPrefs.GetString("TournamentPlayOff"));
                    SceneLoad.LoadMethod("GameMode", this);
                }
            }
        }
    }

    public void MatchCompletedUILoad()
    {
        sm.PlaySixWhistleSound();
        manofTheMatchTxt.text = " Man Of The Match    :   " + manOftheMatchPlayerName;
        matchSummaryTxt.text = matchSummary;
        bool campCompleted = false;


        if (GameMode_UI.gameMode == (int)GameMode.CUSTOM_MODE)
        {

        }
        else if (GameMode_UI.gameMode == (int)GameMode.Campaign)
        {
            campCompleted = gm.campOver;
        }
        else if (GameMode_UI.gameMode == (int)GameMode.TOUR_MODE)
        {
            campCompleted = gm.tournamentOver;
        }
        // Fills rm.cashAmounts and rm.cardType, which the animations below read.
        rm.GetCurrentMatchReward(result, md.matchSixCount, (int)md.totalOvers, campCompleted);

        // Resets the two-step button so the first press plays the reward animation.
        reward = false;
        TextActiveStatus(false);
        rewardBut.transform.GetChild(0).GetComponent<Text>().text = "Claim";
        rewardBut.SetActive(false);
        moveTxt.SetActive(false);

        TextCashImg(false);

        // Shows the balance before this match's reward is added.
        UpdateCashTxt();

        if (GameMode_UI.gameMode != (int)GameMode.Campaign)
        {
            TextActiveStatus(true);
            TextCashImg(true);
            StartCoroutine(TextShow());

        }
        else
        {
            rewardBut.SetActive(true);
            if (gm.Won)
            {
                // A campaign win shows only the first reward slot; its text is copied into
                // totalCashTxt so TextMovement and DelayText use it.
                CamPaignBonusTextDisable();
                CashRewardTxts[0].gameObject.SetActive(true);
                textCashImg[0].gameObject.SetActive(true);
                CashRewardTxts[0].text = rm.cashAmounts[0].ToString();
                totalCashTxt.text = CashRewardTxts[0].text;
                StartCoroutine(DelayText());

            }
            else
            {
                // A campaign loss gives no reward; setting reward true makes the button continue
                // at once.
                CampaignFailedUIDisable();
                statusBox.transform.position = Vector3.zero;
                reward = true;
                rewardBut.transform.GetChild(0).GetComponent<Text>().text = "Continue";
            }

        }

    }

    IEnumerator DelayText()
    {
        yield return new WaitForSeconds(0.2f);
        // The text holds a plain integer from ToString, so int.Parse can read it; it is credited
        // after 0.2 seconds.
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + int.Parse(totalCashTxt.text));
    }

    public void GetManoftheMatchDetails()
    {
        // Falls back to an empty SquadListData when no squad XML file exists.
        if (squadListData == null)
        {
            squadListData = new SquadListData();
        }
        if (File.Exists(saveLoadGameData.squadXmlPath))
        {
            squadListData = squadListData.Load(saveLoadGameData.squadXmlPath);
        }

        if (gm.Won)
        {
            result = "Won";
            // A win or draw searches the player's squad slots 0 to teamPlayersCount, and a loss
            // searches the slots after them, with names from the matching team list.
            GetBatsMansScore(0, saveLoadGameData.teamPlayersCount, saveLoadGameData.currentTeamPlayers);

            if (GameMode_UI.gameMode != (int)GameMode.Campaign)
            {
                // The wicket margin is 10 minus wickets lost; e.g. wicketTown 3 gives "Won by 7
                // Wickets".
                matchSummary = SquadManager.teamList[md.playerTeamIndex] + " Won by " + (10 - md.wicketTown).ToString() + " Wickets.";
                matchStatusTxt.text = "Match Won Bonus";

            }
            else
            {
                matchSummary = "Objective Completed";
                matchStatusTxt.text = matchSummary + " Bonus";
            }


        }
        else if (gm.lost)
        {
            result = "Lose";
            GetBatsMansScore(saveLoadGameData.teamPlayersCount, squadListData.squadPlayersList.Length, saveLoadGameData.oppTeamPlayers);
            if (GameMode_UI.gameMode != (int)GameMode.Campaign)
            {
                // The run margin is target minus score; e.g. 150 and 132 give "Lost by 18 Runs".
                matchSummary = SquadManager.teamList[md.playerTeamIndex] + " Lost by " + (md.target - md.currentScore).ToString() + " Runs.";

                matchStatusTxt.text = "Match Lose Bonus";
            }
            else
            {
                matchSummary = "Objective Failed";
                matchStatusTxt.text = matchSummary + " Bonus";
            }
        }
        else
        {
            result = "Draw";
            matchStatusTxt.text = "Match Draw Bonus";
            GetBatsMansScore(0, saveLoadGameData.teamPlayersCount, saveLoadGameData.currentTeamPlayers);
            matchSummary = "Match Tied";
        }

        // The summary is also shown in the game UI's run-rate label.
        gameUI.runRatetxt.text = matchSummary;

    }

    public void UpdateTournamentOverTxt()
    {
        // Must run after GetManoftheMatchDetails, because it reads result; it replaces the summary
        // when the tournament has ended.
        if (GameMode_UI.gameMode == (int)GameMode.TOUR_MODE && gm.tournamentOver)
        {
            if (gm.isTournamentWon)
            {
                matchStatusTxt.text = "Tournament Won Bonus";
                matchSummary = "Tournament Won";
                if (result.Equals("Draw") && PlayerPrefs.GetString("TournamentPlayOff").Equals("Final"))
                {
                    matchSummary = "Tournament Result Tied";
                }
            }
            else
            {
                matchSummary = "Tournament Lost";
            }
        }
    }
    /// <summary>
    /// Scans squad slots from initial up to but not including length for the highest run count,
    /// then looks up that player's id in wonTeamPlayerList for the name. Because of &gt;=, ties and
    /// all-zero scores go to the later slot. If no id matches, the previous name stays.
    /// </summary>
    void GetBatsMansScore(int initial, int length, List<Player> wonTeamPlayerList)
    {
        int runscored = 0;
        int playerNo = 0;
        for (int i = initial; i < length; i++)
        {
            if (squadListData.squadPlayersList[i].runScored >= runscored)
            {
                runscored = squadListData.squadPlayersList[i].runScored;
                playerNo = squadListData.squadPlayersList[i].id;
            }
        }

        for (int i = 0; i < wonTeamPlayerList.Count; i++)
        {
            if (wonTeamPlayerList[i].id == playerNo)
            {
                manOftheMatchPlayerName = wonTeamPlayerList[i].playerName;
            }
        }

    }

    /// <summary>
    /// Counts each reward text from 0 up to rm.cashAmounts at the same index, one after another;
    /// CashRewardTxts, textCashImg and rm.cashAmounts are read at the same indexes.
    /// </summary>
    IEnumerator TextShow()
    {
        float speed = 1.3f;
        float acc = 0;

        for (int i = 0; i < CashRewardTxts.Length; i++)
        {
            CashRewardTxts[i].gameObject.SetActive(true);
            textCashImg[i].gameObject.SetActive(true);
            CashRewardTxts[i].text = 0.ToString();
            float interPolateVal = 0;
            acc = 0;

            if (i == 2)
            {
                sixCountTxt.gameObject.SetActive(true);
                // The third slot also shows its formula, e.g. "(100 * 4)" for four sixes.
                sixCountTxt.text = "(100 * " + md.matchSixCount.ToString() + ")";
            }

            do
            {
                acc += Time.deltaTime * speed;

                interPolateVal = textShowCurve.Evaluate(acc);
                CashRewardTxts[i].text = Mathf.RoundToInt(Mathf.Lerp(0, rm.cashAmounts[i], interPolateVal)).ToString();
                yield return new WaitForEndOfFrame();

            } while (interPolateVal < 1);
            yield return new WaitForEndOfFrame();
        }
        // TotalCash starts only after the last reward has finished counting.
        StartCoroutine(TotalCash());
    }

    IEnumerator TotalCash()
    {
        float interpolate = 0;
        float speed = 0.7f;
        float acc = 0;

        totalCashTxt.gameObject.SetActive(true);
        totalCashIcon.SetActive(true);

        totalCashTxt.text = "0";

        // Sums the first three amounts; e.g. 500, 200 and 300 give 1000.
        int totalCashVal = rm.cashAmounts[0] + rm.cashAmounts[1] + rm.cashAmounts[2];

        do
        {
            acc += Time.deltaTime * speed;
            interpolate = totalCashvalIncrease.Evaluate(acc);
            totalCashTxt.text = Mathf.RoundToInt(Mathf.Lerp(0, totalCashVal, interpolate)).ToString();
            yield return new WaitForEndOfFrame();
        } while (interpolate < 1);
        // Lerp clamps its factor, so the final text equals totalCashVal, and that parsed number is
        // what gets credited.
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + int.Parse(totalCashTxt.text));
        // Both buttons appear only after the cash has been saved.
        doubleReward.SetActive(true);
        rewardBut.SetActive(true);
    }

    /// <summary>
    /// Flies a copy of the total from its label to the balance label while fading it out and
    /// revealing the earned card texture. acc is clamped, so the loop ends exactly at 1. The cash
    /// was credited earlier, so this only refreshes the balance label at the end.
    /// </summary>
    IEnumerator TextMovement()
    {
        float speed = 0.9f;
        float acc = 0;
        rewardBut.SetActive(false);
        questionMarkMat.mainTexture = xpcards[rm.cardType];
        moveTxt.SetActive(true);
        // Reparenting to the canvas lets the text move over the whole screen.
        moveTxt.transform.SetParent(matchCompltedCanvas.transform);

        if (GameMode_UI.gameMode != (int)GameMode.Campaign)
        {
            moveTxt.GetComponent<RectTransform>().position = totalCashTxt.gameObject.transform.position;
        }
        else
        {
            moveTxt.GetComponent<RectTransform>().position = CashRewardTxts[0].GetComponent<RectTransform>().position;
        }

        Vector3 initialPos = moveTxt.GetComponent<RectTransform>().position;
        moveTxt.GetComponent<Text>().text = totalCashTxt.text;
        Vector3 dest = totalMoneyTxt.gameObject.GetComponent<RectTransform>().position;


        do
        {
            acc += Time.deltaTime * speed;
            acc = Mathf.Clamp01(acc);
            moveTxt.GetComponent<RectTransform>().position = new Vector3(Mathf.Lerp(initialPos.x, dest.x, textMovementXCurve.Evaluate(acc)), Mathf.Lerp(initialPos.y, dest.y, textMovementYCurve.Evaluate(acc)), 0);
            // Alpha falls as progress rises, so the text is fully clear when it arrives.
            moveTxt.GetComponent<Text>().color = new Color(1, 1, 1, 1 - acc);
            questionMarkMat.SetFloat("_TransVal", acc);


            yield return new WaitForEndOfFrame();
        } while (acc < 1);

        moveTxt.SetActive(false);
        rewardBut.SetActive(true);
        // After the animation, the next press of the reward button continues to the next scene.
        reward = true;
        rewardBut.transform.GetChild(0).GetComponent<Text>().text = "Continue";
        UpdateCashTxt();


    }


    void TextActiveStatus(bool status)
    {
        for (int i = 0; i < CashRewardTxts.Length; i++)
        {
            CashRewardTxts[i].gameObject.SetActive(status);
        }
    }

    public void RewardBut()
    {
        // First press animates the reward and second press leaves, through the reward flag.
        if (!reward)
        {
            doubleReward.SetActive(false);
            StartCoroutine(TextMovement());
        }
        else
        {
            ContiueBut();
        }
    }

    void UpdateCashTxt()
    {
        Debug.Log(PlayerPrefs.GetInt("Cash"));
        totalMoneyTxt.text = MathExtension.TextToCash(PlayerPrefs.GetInt("Cash").ToString());
    }

    public void MatchComplterUIActiveStatus(bool status)
    {
        for (int i = 0; i < totalUIElements.Length; i++)
        {
            totalUIElements[i].SetActive(status);
        }
    }

    public void CardElementsActiveStatus(bool status)
    {
        for (int i = 0; i < cardElements.Length; i++)
        {
            cardElements[i].SetActive(status);
        }
    }
    public void SetPlayerImgDressColor()
    {
        for (int i = 0; i < playerBodyImgRend.Length; i++)
        {
            // Every body, hand and pant sprite takes the colour for the player's team index.
            playerBodyImgRend[i].color = colorAttri.shirtColor[GameManager.instance.playerTeamIndex];
        }
        for (int i = 0; i < playerHandImgRend.Length; i++)
        {
            playerHandImgRend[i].color = colorAttri.handColor[GameManager.instance.playerTeamIndex];
        }
        for (int i = 0; i < playerPantImgRend.Length; i++)
        {
            playerPantImgRend[i].color = colorAttri.PantColor[GameManager.instance.playerTeamIndex];
        }
    }
    void CamPaignBonusTextDisable()
    {
        for (int i = 0; i < bonousDiableTxt.Length; i++)
        {
            bonousDiableTxt[i].SetActive(false);
        }
    }

    void CampaignFailedUIDisable()
    {
        for (int i = 0; i < campFailedDisbleObjs.Length; i++)
        {
            campFailedDisbleObjs[i].SetActive(false);
        }
        // A failed campaign also hides the bonus labels.
        CamPaignBonusTextDisable();
    }

    void TextCashImg(bool status)
    {
        for (int i = 0; i < textCashImg.Length; i++)
        {
            textCashImg[i].SetActive(status);
        }
    }

    public void MatchComPletedTotalCashBut()
    {
        SceneLoad.LoadMethod("Shop", this);
    }

}
