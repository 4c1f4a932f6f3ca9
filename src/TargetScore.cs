/*
 * Computes a randomised target score for a match from how strong the two squads are.
 * GetTargetScore draws a random base from a min/max range, subtracts the value CalculateMatchPower
 * returns and scales the result by ten. CalculateMatchPower first splits SquadSelectionUI's
 * current list into SquadManager's static squad and substitute lists. It then sorts both sides'
 * players by type into this object's six lists and blends the opponent's batting average and the
 * player's bowling average into one percent. Start must have found the SquadManager before a
 * target is requested. In tour mode, bowling strength is lowered by energy drops read from an XML
 * file.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;

public class TargetScore : MonoBehaviour
{
    /// <summary>
    /// Per-role lists for the player's side, rebuilt from scratch on each CalculateMatchPower call,
    /// like the three opponent lists below.
    /// </summary>
    List<Player> playerTeamBatsman;
    List<Player> playerTeamBowler;
    List<Player> playerTeamAllRounder;

    List<Player> oppTeamBatsman;
    List<Player> oppTeamBowler;
    List<Player> oppTeamAllRounder;

    // For calculating Power
    public float bowlingPercent;
    public float battingPercent;

    public int FInitMinRunRate;
    public int FInitMaxRunRate;

    public int TSemiInitMinRunRate;
    public int TSemiInitMaxRunRate;

    public int TFinalInitMinRunRate;
    public int TFinalInitMaxRunRate;

    public int leagueDivder;
    public int finalDivder;

    // Private references

    SquadManager sm;
    TourPlayerEnergyListData tourEnergyListData;
    /// <summary>
    /// Bowling points lost for each unit of tour energy drop.
    /// </summary>
    int energyReductionVal;
    int minimumBowlPower;

    private void Awake()
    {
        // Awake assigns every public tuning field, so values set in the Inspector do not survive
        // into play.
        energyReductionVal = 10;
        minimumBowlPower = 30;

        // 70 plus 30 caps the match percent at 100: full bowling strength adds all 70, and a weak
        // opposing batting line keeps all 30.
        bowlingPercent = 70f;
        battingPercent = 30f;

        FInitMinRunRate = 14;
        FInitMaxRunRate = 18;

        TSemiInitMinRunRate = 18;
        TSemiInitMaxRunRate = 20;

        TFinalInitMinRunRate = 22;
        TFinalInitMaxRunRate = 24;

        leagueDivder = 5;
        finalDivder = 2;
    }

    // Use this for initialization
    private void Start()
    {
        // CalculateMatchPower reads sm.mainPlayersCount, so targets can only be computed after
        // this Start has run.
        sm = UnityEngine.Object.FindObjectOfType<SquadManager>();
    }

    // Update is called once per frame
    void Update ()
	{

    }

    /// <summary>
    /// Appends each player to the list for its exact playerType string, and drops any other type.
    /// The lists are not cleared here, so callers pass fresh ones.
    /// </summary>
    void GetCurrentTeamPlayers(List<Player> teamSquad, List<Player> batsman, List<Player> bowler, List<Player> allRounder)
    {
        for (int iPly = 0; iPly < teamSquad.Count; iPly++)
        {
            if (teamSquad[iPly].playerType.Equals("Batsman"))
            {
                batsman.Add(teamSquad[iPly]);
            }
            else if (teamSquad[iPly].playerType.Equals("Bowler"))
            {
                bowler.Add(teamSquad[iPly]);
            }
            else if (teamSquad[iPly].playerType.Equals("AllRounder"))
            {
                allRounder.Add(teamSquad[iPly]);
            }
        }
    }

    // Min Max based on overs
    public int GetTargetScore(int divider, int min, int max)
    {
        float perc = CalculateMatchPower(divider);

        // Random.Range with ints excludes max, so a range of 14 to 18 yields 14 to 17. Example: a
        // roll of 16 with perc 1.5 gives (16 - 1.5) * 10 = 145.
        return (int)((UnityEngine.Random.Range(min, max) - perc) * 10f);
    }

    // Calculate Percent
    float CalculateMatchPower(int divider)
    {
        playerTeamBatsman = new List<Player>();
        playerTeamBowler = new List<Player>();
        playerTeamAllRounder = new List<Player>();

        oppTeamBatsman = new List<Player>();
        oppTeamBowler = new List<Player>();
        oppTeamAllRounder = new List<Player>();

        SquadManager.currentSelecetedTeamSquad = new List<Player>();
        SquadManager.currentSelecetedTeamSubstitute = new List<Player>();

        // The first mainPlayersCount entries form the playing squad and the rest become
        // substitutes. For example, with a count of 11 and 15 players, indices 11 to 14 are
        // substitutes.
        for (int i = 0; i < SquadSelectionUI.currentTeamPlayersList.Count; i++)
        {
            if (i < sm.mainPlayersCount)
            {
                SquadManager.currentSelecetedTeamSquad.Add(SquadSelectionUI.currentTeamPlayersList[i]);
            }
            else
            {
                SquadManager.currentSelecetedTeamSubstitute.Add(SquadSelectionUI.currentTeamPlayersList[i]);
            }
        }

        // Get current team classify
        GetCurrentTeamPlayers(SquadManager.currentSelecetedTeamSquad, playerTeamBatsman, playerTeamBowler, playerTeamAllRounder);

        // Get opp team classify
        GetCurrentTeamPlayers(SquadManager.oppTeamSquad, oppTeamBatsman, oppTeamBowler, oppTeamAllRounder);

        // Oppent Batting Power
        float oppBatPerc = Mathf.InverseLerp(75f, 90f, CalculateOppTeamBattingPower());

        // Player bowling Power
        float playerBowPerc = Mathf.InverseLerp(75f, 90f, CalculatePlayerTeamBowlingPower());

        // InverseLerp clamps averages to 0 at 75 or below and to 1 at 90 or above. Example:
        // bowling 90 gives 1, so it adds 70. Opposing batting 82.5 gives 0.5, so Lerp(30, 0, 0.5)
        // = 15, and the percent is 85. Stronger opposing batting shrinks its share.
        float playerBowAdd = Mathf.Lerp(0f, bowlingPercent, playerBowPerc);
        float oppBatRed = Mathf.Lerp(battingPercent, 0f, oppBatPerc);

        float percent = oppBatRed + playerBowAdd;

        return MathExtension.PercentToValue(percent, divider);
    }



    /// <summary>
    /// Averages batting strength over batsmen of 50 or more and all-rounders of 30 or more; the
    /// rest leave both the sum and the count. Example: batsmen 80, 40, 70 and all-rounders 60, 20
    /// give 210 / 3 = 70.
    /// </summary>
    float CalculateOppTeamBattingPower()
    {
        int totalPower = 0;
        int nonBatCount = 0;

        for (int iBat = 0; iBat < oppTeamBatsman.Count; iBat++)
        {
            if (oppTeamBatsman[iBat].battingStrength < 50)
            {
                nonBatCount++;
            }

            else
            {
                totalPower += oppTeamBatsman[iBat].battingStrength;
            }
        }

        for (int iBat = 0; iBat < oppTeamAllRounder.Count; iBat++)
        {
            if (oppTeamAllRounder[iBat].battingStrength < 30)
            {
                nonBatCount++;
            }

            else
            {
                totalPower += oppTeamAllRounder[iBat].battingStrength;
            }
        }

        return (totalPower * 1.0f) / (oppTeamBatsman.Count + oppTeamAllRounder.Count - nonBatCount);
    }

    /// <summary>
    /// Only players typed Bowler count, so all-rounders are left out. Tour-mode example: strength
    /// 85 with drop 3 gives 85 - 30 = 55, while strength 50 with drop 3 gives 20, which is counted
    /// as 30.
    /// </summary>
    float CalculatePlayerTeamBowlingPower()
    {
        int totalBowlPower = 0;
        int reductionVal;

        // The energy file is reloaded on every call, whatever the game mode.
        LoadTourEnergyXml();

        for (int iBow = 0; iBow < playerTeamBowler.Count; iBow++)
        {
            if (GameMode_UI.gameMode == (int)GameMode.TOUR_MODE)
            {
                reductionVal = GetTourEnergyDrop(playerTeamBowler[iBow].id);
            }
            else
            {
                reductionVal = 0;
            }

            int bowlerPower = playerTeamBowler[iBow].bowlingStrength - (reductionVal * energyReductionVal);

            // Floors each bowler at minimumBowlPower (30) so a tired bowler still counts.
            totalBowlPower += (bowlerPower <= minimumBowlPower) ? minimumBowlPower : bowlerPower;
        }

        // With no bowlers the power is 0, the weakest bowling.
        return playerTeamBowler.Count == 0 ? 0 : totalBowlPower / (playerTeamBowler.Count * 1f);
    }

    /// <summary>
    /// Returns the drop of the first record with this id, or 0 when no record matches.
    /// </summary>
    int GetTourEnergyDrop(int playerId)
    {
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

    public void LoadTourEnergyXml()
    {
        // When the file is absent, whatever data was loaded earlier stays in place.
        if (System.IO.File.Exists(SquadManager.tourEnergyXmlPath))
        {
            if (tourEnergyListData == null)
            {
                tourEnergyListData = new TourPlayerEnergyListData();
            }
            tourEnergyListData = tourEnergyListData.Load(SquadManager.tourEnergyXmlPath);
        }
    }
}
