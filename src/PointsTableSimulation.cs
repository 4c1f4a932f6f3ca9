/*
 * Simulates other teams' league fixtures in a ten-team tournament so the points table moves on
 * alongside the player's own matches. Awake resolves the XML file paths and loads player,
 * custom-name and contract data. It then runs totalSimulationPerMatch rounds, but only when no
 * opponent index was stored, the points table file exists and fewer than nine league matches are
 * counted. Each round reloads the points table, picks two teams that have not met, builds their
 * squads with LoadPlayers, scores them from squad strength plus a random luck share, and saves
 * results and four batsmen's runs to XML. The schedule UI's points and most-runs views are
 * refreshed afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using UnityEngine;
using UnityEngine.UI;

public class PointsTableSimulation : MonoBehaviour
{
    public string pointTablePath;

    /// <summary>
    /// Passed with each percentage to MathExtension.PercentToValue; the two results are added into
    /// a team's score, which decides the winner and is also saved as that team's runs.
    /// </summary>
    public int estimateTarget = 200;
    /// <summary>
    /// Ceiling of the strength share: a squad whose batting and bowling averages both reach 100
    /// gets the full 70.
    /// </summary>
    public float strengthPercerntage = 70f;
    /// <summary>
    /// Exclusive upper bound of the integer luck roll, so the default draws 0 to 29.
    /// </summary>
    public int luckPercentage = 30;
    public string tourHighScoreXmlPath;

    /// <summary>
    /// Replaced by a fresh load from pointTablePath before every simulated match, so each round
    /// sees what the previous round saved.
    /// </summary>
    public TourPointTableListData tourPointsListData;
    public List<Player> currentSelecetedTeamSquad;
    public List<Player> currentSelecetedTeamSubstitute;
    public List<Player> oppTeamSquad;
    public List<Player> oppTeamSubstitute;
    /// <summary>
    /// Per-role scratch lists, rebuilt on every LoadPlayers call and sorted strongest first.
    /// </summary>
    List<Player> currentSquadbatsman;
    List<Player> currentSquadallRounder;
    List<Player> currentSquadbowler;
    private PlayersList_Data playersListData;

    public string contractXmlPath;
    /// <summary>
    /// Number of other fixtures simulated each time the scene wakes with simulation active.
    /// </summary>
    public int totalSimulationPerMatch = 4;

    TournamentMatchScheduleUI tourMatchScheduleUIScript;

    private ContractPlayerListData contractPlayerListData;

    public PlayerCustomNameListData playerCustomNameListData;
    public string customNameXmlPath;

    public string tourEnergyXmlPath;

    /// <summary>
    /// Index into teamList of the player's next opponent, read from PlayerPrefs or chosen by the
    /// schedule UI.
    /// </summary>
    public int oppTeamIndex;

    /// <summary>
    /// Team codes in index order; TournamentPlayerTeamIndex and TOppTeamIndex are positions in this
    /// array.
    /// </summary>
    string[] teamList = 
        {   "CSG",
            "DK",
            "GW",
            "KT",
            "PP",
            "MN",
            "RKB",
            "PK",
            "RR",
            "RH"
        };

    private void Awake()
    {
        Debug.Log(PlayerPrefs.GetInt("TournamentLeagueMatchCount"));
        tourMatchScheduleUIScript = FindObjectOfType<TournamentMatchScheduleUI>();

        // In the macOS editor the XML files sit in the project's data folder; on every other
        // platform they sit in the persistent data folder.
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            pointTablePath = Path.Combine(Application.dataPath, "PointsTable.xml");
            contractXmlPath = Path.Combine(Application.dataPath, "TContractPlayers.xml");
            tourHighScoreXmlPath = Path.Combine(Application.dataPath, "TourHighScore.xml");
            customNameXmlPath = Path.Combine(Application.dataPath, "PlayerCustomName.xml");
            tourEnergyXmlPath = Path.Combine(Application.dataPath, "TourEnergy.xml");
        }
        else
        {
            pointTablePath = Path.Combine(Application.persistentDataPath, "PointsTable.xml");
            contractXmlPath = Path.Combine(Application.persistentDataPath, "TContractPlayers.xml");
            tourHighScoreXmlPath = Path.Combine(Application.persistentDataPath, "TourHighScore.xml");
            customNameXmlPath = Path.Combine(Application.persistentDataPath, "PlayerCustomName.xml");
            tourEnergyXmlPath = Path.Combine(Application.persistentDataPath, "TourEnergy.xml");
        }

        #region Contract And List Data

        if (playersListData == null)
        {
            playersListData = new PlayersList_Data();
            playersListData = playersListData.Load();
        }

        // Only created empty here; its contents come from LoadPointsTableListData before each
        // simulated match.
        if (tourPointsListData == null)
        {
            tourPointsListData = new TourPointTableListData();
        }
        if (playerCustomNameListData == null)
        {
            playerCustomNameListData = new PlayerCustomNameListData();
            playerCustomNameListData = playerCustomNameListData.Load(customNameXmlPath);
        }
        // Contract data is loaded only when its file exists, and LoadPlayers checks the same file
        // before filtering contracted players.
        if (File.Exists(contractXmlPath) && contractPlayerListData == null)
        {
            contractPlayerListData = new ContractPlayerListData();
            contractPlayerListData = contractPlayerListData.Load(contractXmlPath);
        }
        #endregion

       // Simulation runs only when no opponent index is stored yet; the static flag on
       // SquadManager records which branch was taken.
       if (!PlayerPrefs.HasKey("TOppTeamIndex"))
        {
            oppTeamIndex = tourMatchScheduleUIScript.SelectTournamentOppTeam();
            SquadManager.isTSimulationActive = true;
        }
        else
        {
            oppTeamIndex = PlayerPrefs.GetInt("TOppTeamIndex");
            SquadManager.isTSimulationActive = false;
        }
        

        if (File.Exists(pointTablePath) && SquadManager.isTSimulationActive)
        {
            // League match counts below 9 simulate a round; a count of 9 does nothing here, and
            // higher counts skip simulation.
            if (PlayerPrefs.GetInt("TournamentLeagueMatchCount") < 9)
            {
                for (int i = 0; i < totalSimulationPerMatch; i++)
                {
                    // Reload first, because SimulateTheMatch writes results straight to the file
                    // and the next round must choose teams from the updated table.
                    LoadPointsTableListData();
                    SimulateTheMatch();
                    
                }
            }
            else if (PlayerPrefs.GetInt("TournamentLeagueMatchCount") == 9)
            {
            }
        }

        tourMatchScheduleUIScript.PointsTableUILoad();
        tourMatchScheduleUIScript.TournamentMostRunsUILoad();
    }


    /// <summary>
    /// Splits a team total into four batsmen's runs that always add up to totalRuns. The first pair
    /// gets 50–75% (rounded up) and the second pair the rest. Each pair is then split 30–70% and
    /// remainder. E.g. 150 runs with rolls 0.6, 0.5 and 0.4 give pairs 90 and 60, then 45, 45, 24
    /// and 36.
    /// </summary>
    int[] SeparateBatsmanScore(int totalRuns)
    {
        int[] batRun = new int[4];
        int[] pairRuns = new int[2];
        pairRuns[0] = Mathf.CeilToInt(UnityEngine.Random.Range(0.5f, 0.75f) * totalRuns);
        pairRuns[1] = totalRuns - pairRuns[0];
        for (int i = 0; i < 3; i+=2)
        {
            batRun[i] = Mathf.CeilToInt(UnityEngine.Random.Range(0.3f, 0.7f) * pairRuns[i / 2]);
            // Taking the remainder keeps each pair's sum exact despite the rounding up above.
            batRun[i + 1] = pairRuns[Mathf.FloorToInt(i / 2)] - batRun[i];
        }
        return batRun;
    }

    /// <summary>
    /// Plays one fixture between two randomly chosen teams, neither of them the player's team, and
    /// saves the outcome for both sides.
    /// </summary>
    private void SimulateTheMatch()
    {
        SavePointsTableData savePointsData = new SavePointsTableData();
        int index1, index2;
        index1 = index2 = 0;
        string result1, result2;

        List<string> team1List = new List<string>();
        List<string> oppTeamList = new List<string>();

        currentSelecetedTeamSquad = new List<Player>();
        currentSelecetedTeamSubstitute = new List<Player>();
        oppTeamSquad = new List<Player>();
        oppTeamSubstitute = new List<Player>();
        TournamentDetailsUpdate tournamentDetailsUpdate = new TournamentDetailsUpdate();

        string currentSelectedTeamName, oppTeamName;
        currentSelectedTeamName = oppTeamName = null;

        float firstTeamPowerPerc, firstTeamLuckPerc, secondTeamPowerPerc, secondTeamLuckPerc, firstTeamTotalPerc, secondTeamTotalPerc;
        firstTeamLuckPerc = firstTeamPowerPerc = secondTeamPowerPerc = secondTeamLuckPerc = 0;
        int firstTeamRuns, secondTeamRuns;
        firstTeamRuns = secondTeamRuns = 0;

        string firstResult, secondResult;
        firstResult = secondResult = null;

        // Candidates for the first team are those whose matchPlayed has not passed the league
        // match count, so teams ahead of the schedule sit out.
        for (int i = 0; i < tourPointsListData.pointsTableList.Length; i++)
        {
            if (tourPointsListData.pointsTableList[i].matchPlayed <= PlayerPrefs.GetInt("TournamentLeagueMatchCount"))
            {
                team1List.Add(tourPointsListData.pointsTableList[i].teamName);
            }
        }
        
        // The player's team and its scheduled opponent are removed so this fixture never involves
        // them.
        team1List= RemoveCurrentScheduleTeamName(team1List);
        index1 = UnityEngine.Random.Range(0, team1List.Count);
        currentSelectedTeamName = team1List[index1];

        // Gathers the names of teams the first team has already met; entries that are a single
        // space are skipped.
        for (int i = 0; i < tourPointsListData.pointsTableList.Length; i++)
        {
            if (tourPointsListData.pointsTableList[i].teamName.Equals(team1List[index1]))
            {
                for (int j = 0; j < tourPointsListData.pointsTableList[i].oppTeams.Length; j++)
                {
                    if (!tourPointsListData.pointsTableList[i].oppTeams[j].oppTeamName.Equals(" "))
                    {
                        
                        oppTeamList.Add(tourPointsListData.pointsTableList[i].oppTeams[j].oppTeamName);
                        
                    }
                }
            }
            
        }
        List<string> otherTeamList = new List<string>();
        List<string> oppTeamNameList = new List<string>();
        otherTeamList = teamList.ToList();
        
        // Every team except the first team and the player's team is an opponent candidate.
        otherTeamList=RemoveCurrentSelectedTeam1Name(otherTeamList, currentSelectedTeamName);

        // Keeps candidates not found in oppTeamList. The inner loop runs one step past the end,
        // and reaching j == Count means no match broke out early. The opponent is then drawn at
        // random from these.
        for (int i = 0; i < otherTeamList.Count; i++)
        {
            for (int j = 0; j < oppTeamList.Count+1; j++)
            {
                if (j == oppTeamList.Count)
                {
                    oppTeamNameList.Add(otherTeamList[i]);
                    

                }
                else
                {
                    if (otherTeamList[i].Equals(oppTeamList[j]))
                    {
                        break;
                    }
                }
            }
        }

        index2 = UnityEngine.Random.Range(0, oppTeamNameList.Count);
        oppTeamName = oppTeamNameList[index2];

        LoadPlayers(currentSelectedTeamName, currentSelecetedTeamSquad, currentSelecetedTeamSubstitute);
                    // Average batting plus average bowling strength, each at most 100, over 200 is
                    // the Lerp factor, so a stronger squad gets more of strengthPercerntage.
                    firstTeamPowerPerc = Mathf.Lerp(0, strengthPercerntage,
                        (GetBattingPower(currentSelecetedTeamSquad) + GetBowlingPower(currentSelecetedTeamSquad)) / 200f);
        firstTeamLuckPerc = UnityEngine.Random.Range(0, luckPercentage);
        LoadPlayers(oppTeamName, oppTeamSquad, oppTeamSubstitute);
        // Same formula as for the first team: e.g. averages of 80 and 60 give t = 140 / 200 = 0.7,
        // so 49 of the default 70; Mathf.Lerp clamps t to 0–1.
        secondTeamPowerPerc = Mathf.Lerp(0, strengthPercerntage,
                        (GetBattingPower(oppTeamSquad) + GetBowlingPower(oppTeamSquad)) / 200f);
        secondTeamLuckPerc = UnityEngine.Random.Range(0, luckPercentage);

        // Luck and strength each go through PercentToValue against estimateTarget, and the rounded
        // sum is the team's score.
        firstTeamTotalPerc = Mathf.RoundToInt(MathExtension.PercentToValue(firstTeamLuckPerc, estimateTarget) + MathExtension.PercentToValue(firstTeamPowerPerc, estimateTarget));
        secondTeamTotalPerc = Mathf.RoundToInt(MathExtension.PercentToValue(secondTeamLuckPerc, estimateTarget) + MathExtension.PercentToValue(secondTeamPowerPerc, estimateTarget));
        // The higher score wins and equal scores draw; result1 is from the first team's side and
        // result2 from the opponent's.
        if (firstTeamTotalPerc == secondTeamTotalPerc)
        {
            result1 = "Draw";
            result2 = "Draw";
        }
        else if (firstTeamTotalPerc < secondTeamTotalPerc)
        {
            result1 = "Lost";
            result2 = "Won";
        }
        else
        {
            result1 = "Won";
            result2 = "Lost";
        }
        // The same rounded scores are saved as each team's runs.
        firstTeamRuns = Mathf.RoundToInt(firstTeamTotalPerc);
        secondTeamRuns = Mathf.RoundToInt(secondTeamTotalPerc);
        
        // Each team's runs are split among the first four players of its squad, which LoadPlayers
        // fills with its top batsmen first.
        tournamentDetailsUpdate.SetTopFourBatsmanRuns(SeparateBatsmanScore(firstTeamRuns), tourHighScoreXmlPath, GetTopFourBatsman(currentSelecetedTeamSquad));
        tournamentDetailsUpdate.SetTopFourBatsmanRuns(SeparateBatsmanScore(secondTeamRuns), tourHighScoreXmlPath, GetTopFourBatsman(oppTeamSquad));

        // Saved once per team, with that team's own result and runs first, so both teams' rows
        // record the fixture.
        savePointsData.SaveData(currentSelectedTeamName, oppTeamName, result1, firstTeamRuns, secondTeamRuns, pointTablePath);
        savePointsData.SaveData(oppTeamName, currentSelectedTeamName, result2, secondTeamRuns, firstTeamRuns, pointTablePath);
    }

    /// <summary>
    /// Returns a copy of the list without team1Name and the player's own team, keeping the original
    /// order.
    /// </summary>
    List<string> RemoveCurrentSelectedTeam1Name(List<string> currentList, string team1Name)
    {
        List<string> remainingTeams = new List<string>();
        for (int i = 0; i < currentList.Count; i++)
        {
           
            if (currentList[i].Equals(team1Name)|| currentList[i].Equals(teamList[PlayerPrefs.GetInt("TournamentPlayerTeamIndex")]))
            {
                continue;
            }

            remainingTeams.Add(currentList[i]);
        }
        return remainingTeams;
    }

    /// <summary>
    /// Returns a copy of the list without the player's team and the current opponent, both looked
    /// up in teamList through their PlayerPrefs indices.
    /// </summary>
    List<string> RemoveCurrentScheduleTeamName(List<string> currentList)
    {
        List<string> remainingTeams = new List<string>();
        for (int i = 0; i < currentList.Count; i++)
        {
            
            if (currentList[i].Equals(teamList[PlayerPrefs.GetInt("TournamentPlayerTeamIndex")]) || currentList[i].Equals(teamList[PlayerPrefs.GetInt("TOppTeamIndex")]))
            {
                continue;
            }

            remainingTeams.Add(currentList[i]);
        }
        return remainingTeams;
    }
    /// <summary>
    /// Returns every teamList code not present in playedTeams, in teamList order, using the same
    /// past-the-end loop test as SimulateTheMatch.
    /// </summary>
    List<string> GetOppTeamNameList(List<string> playedTeams)
    {
        List<string> unplayedTeams = new List<string>();
        for (int i = 0; i < teamList.Length; i++)
        {
            for (int j = 0; j < playedTeams.Count+1; j++)
            {
                if (j == playedTeams.Count)
                {
                    unplayedTeams.Add(teamList[i]);
                    
                   
                }
                else
                {
                    if (teamList[i].Equals(playedTeams[j]))
                    {
                        break;
                    }
                }
            }
        }
        return unplayedTeams;
    }
    /// <summary>
    /// Appends an eleven of 4 batsmen, 4 all-rounders and 3 bowlers to mainPlayers (fewer if a role
    /// runs short) and five substitutes to substitutePlayers. Each role is taken strongest first,
    /// with contracted players removed when the contract file exists. Every player beyond a role's
    /// quota becomes a spare. Spares are ranked by batting, then bowling, and the first five become
    /// substitutes, so the team needs at least five spares.
    /// </summary>
    void LoadPlayers(string teamName, List<Player> mainPlayers, List<Player> substitutePlayers)
    {
       
        int batsmanCount, bowlerCount, AllRounderCount, totalSubstitutesCount;
        batsmanCount = 4;
        bowlerCount = 3;
        AllRounderCount = 4;
        totalSubstitutesCount = 5;
        currentSquadbatsman = new List<Player>();
        currentSquadallRounder = new List<Player>();
        currentSquadbowler = new List<Player>();
        List<Player> allBatsman = new List<Player>();
        List<Player> allRounder = new List<Player>();
        List<Player> allBowlers = new List<Player>();
        #region categorizing the players
        // Players of any other playerType are ignored.
        for (int i = 0; i < playersListData.playersList.Length; i++)
        {
            if (teamName.Equals(playersListData.playersList[i].team))
            {
                if ("Batsman".Equals(playersListData.playersList[i].playerType))
                {
                    currentSquadbatsman.Add(playersListData.playersList[i]);
                }
                else if ("Bowler".Equals(playersListData.playersList[i].playerType))
                {
                    currentSquadbowler.Add(playersListData.playersList[i]);
                }
                else if ("AllRounder".Equals(playersListData.playersList[i].playerType))
                {
                    currentSquadallRounder.Add(playersListData.playersList[i]);
                }

            }
        }



        currentSquadbatsman = (from Player in currentSquadbatsman orderby Player.battingStrength descending select Player).ToList();
        // All-rounders are ranked by batting plus bowling strength.
        currentSquadallRounder = (from Player in currentSquadallRounder orderby Player.battingStrength + Player.bowlingStrength descending select Player).ToList();
        currentSquadbowler = (from Player in currentSquadbowler orderby Player.bowlingStrength descending select Player).ToList();
        #endregion

        // Players held under contract in TContractPlayers.xml are left out of team squads.
        if (File.Exists(contractXmlPath))
        {
            allBatsman = EliminateOppTeamContractPlayers(currentSquadbatsman);
            allRounder = EliminateOppTeamContractPlayers(currentSquadallRounder);
            allBowlers = EliminateOppTeamContractPlayers(currentSquadbowler);
        }
        else
        {
            allBatsman = currentSquadbatsman;
            allRounder = currentSquadallRounder;
            allBowlers = currentSquadbowler;
        }

        List<Player> sparePlayers = new List<Player>();
        List<Player> currentSquadPlayer = new List<Player>();

        SortSquad(allBatsman, batsmanCount, mainPlayers, sparePlayers);
        SortSquad(allRounder, AllRounderCount, mainPlayers, sparePlayers);
        SortSquad(allBowlers, bowlerCount, mainPlayers, sparePlayers);
        // Spares from all three roles are pooled, so a substitute may come from any role.
        currentSquadPlayer = (from Player in sparePlayers orderby Player.battingStrength descending, Player.bowlingStrength descending select Player).ToList();
        for (int i = 0; i < totalSubstitutesCount; i++)
        {
            substitutePlayers.Add(currentSquadPlayer[i]);
        }
    }

    /// <summary>
    /// Keeps players whose id appears nowhere in the contract list, preserving the sorted order.
    /// </summary>
    List<Player> EliminateOppTeamContractPlayers(List<Player> categoryList)
    {
        List<Player> uncontractedPlayers = new List<Player>();
        for (int i = 0; i < categoryList.Count; i++)
        {
            bool isContracted = false;
            for (int j = 0; j < contractPlayerListData.contractPlayerList.Length; j++)
            {
                if (categoryList[i].id == contractPlayerListData.contractPlayerList[j].id)
                {
                    isContracted = true;
                    break;
                }
            }
            if (!isContracted)
            {
                uncontractedPlayers.Add(categoryList[i]);
            }
        }
        return uncontractedPlayers;
    }

    /// <summary>
    /// Appends the first categoryCount players to mainPlayers and the rest to substitutePlayers;
    /// since the input is sorted, the strongest fill the quota.
    /// </summary>
    void SortSquad(List<Player> categoryPlayer, int categoryCount, List<Player> mainPlayers, List<Player> substitutePlayers)
    {
        for (int i = 0; i < categoryPlayer.Count; i++)
        {
            if (i < categoryCount)
            {
                mainPlayers.Add(categoryPlayer[i]);
            }
            else
            {
                substitutePlayers.Add(categoryPlayer[i]);
            }
        }
    }

    /// <summary>
    /// Averages battingStrength over every player not typed Bowler, so batsmen and all-rounders.
    /// E.g. eight such players totalling 560 give 70. Multiplying by 1f makes the division floating
    /// point.
    /// </summary>
    float GetBattingPower(List<Player> currentSquad)
    {
        int playerCount = 0;
        int batPower = 0;
        for (int i = 0; i < currentSquad.Count; i++)
        {
            if (!currentSquad[i].playerType.Equals("Bowler"))
            {
                playerCount++;
                batPower = batPower + currentSquad[i].battingStrength;
            }
        }
        return batPower / (playerCount * 1f);
    }
    /// <summary>
    /// Mirrors GetBattingPower: averages bowlingStrength over bowlers and all-rounders, skipping
    /// players typed Batsman.
    /// </summary>
    float GetBowlingPower(List<Player> currentSquad)
    {
        int playerCount = 0;
        int bowlPower = 0;
        for (int i = 0; i < currentSquad.Count; i++)
        {
            if (!currentSquad[i].playerType.Equals("Batsman"))
            {
                playerCount++;
                bowlPower = bowlPower + currentSquad[i].bowlingStrength;
            }
        }
        return bowlPower / (playerCount * 1f);
    }

  

    /// <summary>
    /// Replaces tourPointsListData with the table read from pointTablePath.
    /// </summary>
    private void LoadPointsTableListData()
    {

        tourPointsListData = tourPointsListData.Load(pointTablePath);
    }

    /// <summary>
    /// Returns the ids of the first four players in playerList; the list needs at least four
    /// entries.
    /// </summary>
    List<int> GetTopFourBatsman(List<Player> playerList)
    {
        List<int> idList = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            idList.Add(playerList[i].id);
        }
        return idList;
    }
}
