/*
 * Works out the cash a match pays and, for a non-final win, draws an XP card.
 * GetCurrentMatchReward fills cashAmounts as match cash, participation cash and six-hit cash for
 * callers to read afterwards. cardType holds the last card drawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardManager : MonoBehaviour
{
    int sixHitInitialCash;

    int WonInitialCash,currentMatchCash, currentSixHitCash, matchParticipateCash;
    public int cardType;
    public int[] cashAmounts;
    int seriesWonInitialPrize;
    GameManager gm;

    void Awake()
    {
        // Base amounts: 100 per six, 5000 per won match and 100000 for the series.
        sixHitInitialCash = 100;
        WonInitialCash = 5000;
        seriesWonInitialPrize = 100000;
        gm = FindObjectOfType<GameManager>();
    }
    void Start()
    {

    }

    public void GetCurrentMatchReward(string result, int sixCount,int totalOver,bool isFinalMatch)
    {
        #region RewardCalculationWithInitialCash
        if (GameMode_UI.gameMode == (int)GameMode.Normal)
        {
            // Integer division rounds overs down to whole fives: 20 overs give 4 × 5000 = 20000,
            // and participation 4000.
            currentMatchCash = (totalOver / 5)* WonInitialCash;
            matchParticipateCash = currentMatchCash / 5;
        }
        else if (GameMode_UI.gameMode == (int)GameMode.Advance)
        {
            currentMatchCash = isFinalMatch ? seriesWonInitialPrize : WonInitialCash;
            matchParticipateCash = currentMatchCash / 5;
        }
        else if (GameMode_UI.gameMode == (int)GameMode.Elite)
        {
            // Elite pays per ten overs, 10000 for a normal match and 100000 for the final; e.g. 20
            // overs give 20000 or 200000.
            currentMatchCash = (totalOver / 10) * (isFinalMatch ? seriesWonInitialPrize : WonInitialCash*2);
            matchParticipateCash = currentMatchCash / 5;

            // Past the ninth league match a non-final payout is doubled. In either phase a final
            // pays nothing unless GameManager marks the tournament won. Participation cash is
            // fixed before this, so it stays at a fifth of the undoubled amount.
            if (PlayerPrefs.GetInt("TournamentLeagueMatchCount") > 9)
            {
                if (!isFinalMatch)
                {
                    currentMatchCash = currentMatchCash * 2;
                    Debug.Log(currentMatchCash);
                }
                else
                {
                    if(!gm.isTournamentWon)
                        currentMatchCash = 0;
                }
            }
            else
            {
                if (isFinalMatch)
                {
                    if (!gm.isTournamentWon)
                        currentMatchCash = 0;
                }
            }
        }
        #endregion

        // Only a non-final win draws a card.
        if (result.Equals("Won"))
        {
            if (!isFinalMatch)
            {
                GetRandomSelectCard();
            }
        }
        else if (result.Equals("Lose"))
        {
            // A result of "Lose" clears match cash only; participation and six cash are still
            // paid.
            currentMatchCash = 0;
        }
        else if (result.Equals("Draw"))
        {
            // Draws halve match cash in Normal and Elite; Advance keeps the full amount.
            if (GameMode_UI.gameMode == (int)GameMode.Normal )
            {
                currentMatchCash = currentMatchCash / 2;
            }
            else if (GameMode_UI.gameMode == (int)GameMode.Advance)
            {

            }
            else if (GameMode_UI.gameMode == (int)GameMode.Elite)
            {
                currentMatchCash = currentMatchCash / 2;
            }
        }
        currentSixHitCash = sixCount * sixHitInitialCash;
        cashAmounts = new int[3];
        cashAmounts[0] = currentMatchCash;
        cashAmounts[1] = matchParticipateCash;
        cashAmounts[2] = currentSixHitCash;

    }




    /// <summary>
    /// Chooses a batting (cardType 0) or bowling (cardType 1) XP card and increments the matching
    /// PlayerPrefs counter.
    /// </summary>
    void GetRandomSelectCard()
    {
        int cardRandomRetrievalRate=0;

        if (PlayerPrefs.GetInt("BattingXpCardCount") < PlayerPrefs.GetInt("BowlingXpCardCount"))
        {
            cardRandomRetrievalRate = 90;
        }
        else if (PlayerPrefs.GetInt("BowlingXpCardCount") < PlayerPrefs.GetInt("BattingXpCardCount"))
        {
            cardRandomRetrievalRate = 10;
        }
        else if (PlayerPrefs.GetInt("BowlingXpCardCount") == PlayerPrefs.GetInt("BattingXpCardCount"))
        {
            cardRandomRetrievalRate = 50;
        }
        // Range(1, 100) returns 1-99, so a rate of 90 gives a batting card 89 times in 99. The
        // side with fewer cards is favoured; equal counts give near-even odds (49 in 99).
        if (UnityEngine.Random.Range(1, 100) < cardRandomRetrievalRate)
        {
            cardType = 0;
            PlayerPrefs.SetInt("BattingXpCardCount", PlayerPrefs.GetInt("BattingXpCardCount") + 1);
        }
        else
        {
            cardType = 1;
            PlayerPrefs.SetInt("BowlingXpCardCount", PlayerPrefs.GetInt("BowlingXpCardCount") + 1);
        }
    }
}
