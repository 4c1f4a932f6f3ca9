/*
 * Runs the tournament schedule screen and picks each next opponent. Awake finds
 * PointsTableSimulation and ColorAttribute; Start and the loaders then use them for logos, team
 * colour and the XML paths of the points table, high scores and energy. The points-table and
 * most-runs panels fill on demand from those files. SelectTournamentOppTeam branches on the
 * TournamentLeagueMatchCount PlayerPrefs value. Before 9 it draws a league opponent not yet
 * played; from 9 to 11 it walks a playoff bracket whose slots it keeps in PlayerPrefs keys that
 * later calls read back. Every call stores the chosen team index and stage name.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TournamentMatchScheduleUI : MonoBehaviour
{
    public Image[] backGroundImages;

    // Points Table
    public GameObject[] pointsTableTeams;

    // MostRuns
    public Text playerTotalRunsTxt;
    public Text playerTotalsixTxt;

    public Text matchTypeTxt;

    public Text []tournamentMostRunsPlayersListTxt;

    //Sprite
    public Sprite[] teamImagesLogo;
    public Image myTeamImg;
    public Image oppTeamImg;

    TourPointTableListData tourPointTableListData;
    TourPlayerHighScoreListData tourHighscoreListData;
    PointsTableSimulation pointTableSimulation;

   public List<TourPointsTable> teamPointsList;

    ColorAttribute colorAttri;
    TourPlayerEnergyListData tourEnergyListData;
    int currentTeamIndex;
    public GameObject backBut;
    /// <summary>
    /// Only the top four of the sorted table are searched for the player's playoff rank.
    /// </summary>
    int playOffShortlistedTeamCount = 4;

    int randVal;

    /// <summary>
    /// Filled by LoadPointsTableXml. The playoff branch of SelectTournamentOppTeam uses its own
    /// local list of the same name.
    /// </summary>
    public List<TourPointsTable> playoffList;

    void Awake()
    {
        // A new object marked DontDestroyOnLoad moves into that persistent scene, so temp.scene
        // lists its root objects. BGM and Tutorial there are re-enabled, and the helper object
        // itself is destroyed.
        GameObject temp = new GameObject();
        temp.name = "Temp";
        DontDestroyOnLoad(temp);
        GameObject[] rootObj = temp.scene.GetRootGameObjects();
        for (int i = 0; i < rootObj.Length; i++)
        {
            if (rootObj[i].name.Equals("BGM"))
            {
                rootObj[i].SetActive(true);
            }

            else if (rootObj[i].name.Equals("Tutorial"))
            {
                rootObj[i].SetActive(true);
            }

            else if (rootObj[i].name.Equals("Temp"))
            {
                Destroy(rootObj[i]);
            }

        }
        pointTableSimulation = FindObjectOfType<PointsTableSimulation>();
        colorAttri = FindObjectOfType<ColorAttribute>();

        // GetInt gives 0 for a missing key, so a fresh tournament also hides the back button.
        if (PlayerPrefs.GetInt("TournamentLeagueMatchCount") == 0)
        {
            backBut.SetActive(false);
        }
    }

    // Use this for initialization
	void Start ()
    {
        teamPointsList = new List<TourPointsTable>();
        LoadTeamLogos();

        // The saved team index selects the logo directly, just as
        // pointTableSimulation.oppTeamIndex does for the opponent below.
        myTeamImg.sprite = teamImagesLogo[PlayerPrefs.GetInt("TournamentPlayerTeamIndex")];
        myTeamImg.gameObject.GetComponent<RectTransform>().sizeDelta = SetSize(teamImagesLogo[PlayerPrefs.GetInt("TournamentPlayerTeamIndex")]);

        oppTeamImg.sprite = teamImagesLogo[pointTableSimulation.oppTeamIndex];
        oppTeamImg.gameObject.GetComponent<RectTransform>().sizeDelta = SetSize(teamImagesLogo[pointTableSimulation.oppTeamIndex]);

        matchTypeTxt.text = PlayerPrefs.GetString("TournamentPlayOff");

        playerTotalRunsTxt.text = PlayerPrefs.GetInt("TPlayerTotalRun").ToString();

        playerTotalsixTxt.text = PlayerPrefs.GetInt("TPlayerTotalSix").ToString();

        SetColor();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackBut();
        }
    }

    /// <summary>
    /// Fits the sprite inside a 150 x 150 box while keeping its aspect ratio. A 2 x 4 sprite gets
    /// 75 x 150, a 4 x 2 one gets 150 x 75, and a square one stays 150 x 150.
    /// </summary>
    public Vector2 SetSize(Sprite spr)
    {
        Vector2 size = new Vector2(150, 150);

        if (spr.bounds.size.x < spr.bounds.size.y)
        {
            size.x = (spr.bounds.size.x / spr.bounds.size.y) * 150;
        }

        else
        {
            size.y = (spr.bounds.size.y / spr.bounds.size.x) * 150;
        }

        return size;
    }

    void SetColor()
    {
        for (int i = 0; i < pointsTableTeams.Length; i++)
        {
            // Two-step lookup: uiTeamColor maps the player's team index to an index into uIColor.
            // Panels and backgrounds share that one colour.
            pointsTableTeams[i].GetComponent<Image>().color = colorAttri.uIColor[colorAttri.uiTeamColor[PlayerPrefs.GetInt("TournamentPlayerTeamIndex")]];
        }

        for (int i = 0; i < backGroundImages.Length; i++)
        {
            backGroundImages[i].color = colorAttri.uIColor[colorAttri.uiTeamColor[PlayerPrefs.GetInt("TournamentPlayerTeamIndex")]];
        }
    }

    public void PointsTableUILoad()
    {
        GetTeamPointsData();
        // Needs at least as many sorted entries as rows. Child 0 of each row is left untouched;
        // children 1 to 7 get the name, points, played, won, lost, drawn and net run rate.
        for (int i = 0; i < pointsTableTeams.Length; i++)
        {
            string teamName = GetTeamName(teamPointsList[i].teamName);
            for (int j = 0; j < pointsTableTeams[i].transform.childCount; j++)
            {
                Text txtVal = pointsTableTeams[i].transform.GetChild(j).GetComponent<Text>();
                switch (j)
                {
                //TEAM NAME
                case 1:
                    txtVal.text = teamName;
                    break;
                //POINTS
                case 2:
                    txtVal.text = teamPointsList[i].points.ToString();
                    break;

                //MATCH PLAYED
                case 3:
                    txtVal.text = teamPointsList[i].matchPlayed.ToString();
                    break;

                //WIN
                case 4:
                    txtVal.text = teamPointsList[i].won.ToString();
                    break;

                //LOST
                case 5:
                    txtVal.text = teamPointsList[i].lost.ToString();
                    break;

                //DRAW
                case 6:
                    txtVal.text = teamPointsList[i].draw.ToString();
                    break;

                //NRR
                case 7:
                    txtVal.text = teamPointsList[i].netRunRate.ToString();
                    break;
                default:
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Maps an abbreviation to the FriendlyUI.teamList entry at the same position it holds in this
    /// class's teamList. Any other value, such as the two XI sides, returns null.
    /// </summary>
    string GetTeamName(string teamAbb)
    {
        string team = null;
        switch (teamAbb)
        {


            //CSG
            case "CSG":
            team = FriendlyUI.teamList[0];
            break;

            //DK
            case "DK":
            team = FriendlyUI.teamList[1];
            break;

            //GW
            case "GW":
            team = FriendlyUI.teamList[2];
            break;

            //KT
            case "KT":
            team = FriendlyUI.teamList[3];
            break;
            //PP
            case "PP":
            team = FriendlyUI.teamList[4];
            break;

            //MN
            case "MN":
            team = FriendlyUI.teamList[5];
            break;

            //RKB
            case "RKB":
            team = FriendlyUI.teamList[6];
            break;

            //PK
            case "PK":
            team = FriendlyUI.teamList[7];
            break;

            //RR
            case "RR":
            team = FriendlyUI.teamList[8];
            break;

            //RH
            case "RH":
            team = FriendlyUI.teamList[9];
                break;

            default:
            break;
        }

        return team;
    }

    public void TournamentMostRunsUILoad()
    {
        // High scores are read only once per instance, so later changes to the file are not picked
        // up by this object.
        if (tourHighscoreListData == null)
        {
            tourHighscoreListData = new TourPlayerHighScoreListData();
            tourHighscoreListData = tourHighscoreListData.Load(pointTableSimulation.tourHighScoreXmlPath);
        }

        // Sorted by runs, highest first. There must be at least as many records as text slots.
        List<TourPlayerHighScore> sortedList = tourHighscoreListData.playersHighScoreList.ToList().OrderByDescending(TourPlayerHighScore => TourPlayerHighScore.runs).ToList();

        for (int i = 0; i < tournamentMostRunsPlayersListTxt.Length; i++)
        {
            string name = null;

            // The user's own player is named from PlayerPrefs. Others come from the custom name
            // list, where id n sits at index n - 1.
            if (sortedList[i].id == PlayerPrefs.GetInt("MyPlayerID"))
            {
                name = PlayerPrefs.GetString("MyPlayerName");
            }

            else
            {
                name = pointTableSimulation.playerCustomNameListData.customPlayersList[sortedList[i].id - 1].playerName;
            }

            string finalName;

            var nameWords = name.Split(' ');
            
            // Shows first initial and second word, e.g. "A B" style; a name without both words,
            // such as a renamed player whose first name was emptied, is shown as it is.
            finalName = nameWords.Length > 1 && nameWords[0].Length > 0 ? nameWords[0][0] + " " + nameWords[1] : name.Trim();

            // Each line is the shortened name, two spaces, then the run total.
            tournamentMostRunsPlayersListTxt[i].text = finalName + "  " + sortedList[i].runs.ToString();
        }
    }

    void LoadPointsTableXml()
    {
        // The file is reloaded on every call, replacing earlier data. The public playoffList gets
        // the same points-then-net-run-rate order that GetTeamPointsData uses for the table rows.
        if (tourPointTableListData == null)
        {
            tourPointTableListData = new TourPointTableListData();
        }
        tourPointTableListData = tourPointTableListData.Load(pointTableSimulation.pointTablePath);

        playoffList = tourPointTableListData.pointsTableList.OrderByDescending(TourPointsTable => TourPointsTable.points).ThenByDescending(TourPointsTable=>TourPointsTable.netRunRate).ToList();
    }

    void GetTeamPointsData()
    {
        LoadPointsTableXml();
        teamPointsList = tourPointTableListData.pointsTableList.OrderByDescending(TourPointsTable => TourPointsTable.points).ThenByDescending(TourPointsTable => TourPointsTable.netRunRate).ToList();
    }

    public void PlayBut()
    {
        SceneLoad.LoadMethod("SquadSelection", this);
    }

    void LoadTeamLogos()
    {
        // Replaces any Inspector-assigned logos with every Sprite found under
        // Resources/Textures/TeamLogo.
        object[] logo = Resources.LoadAll("Textures/TeamLogo", typeof(Sprite));
        teamImagesLogo = new Sprite[logo.Length];
        for (int i = 0; i < logo.Length; i++)
        {
            teamImagesLogo[i] = (Sprite)logo[i];
        }
    }

    public void BackBut()
    {
        SceneLoad.LoadMethod("GameMode", this);
    }


    

#region SELECT OPP TEAM

    /// <summary>
    /// A team's position in this array is the team index stored in PlayerPrefs. The last two
    /// entries are never drawn as league opponents.
    /// </summary>
    public static string[] teamList = new string[] { "CSG", "DK", "GW", "KT", "PP", "MN", "RKB", "PK", "RR", "RH", "IND XI", "World XI" };
    public void LoadTourEnergyXml()
    {
        // Reloads the energy file on each call from the path PointsTableSimulation holds.
        if (tourEnergyListData == null)
        {
            tourEnergyListData = new TourPlayerEnergyListData();
        }
        tourEnergyListData = tourEnergyListData.Load(pointTableSimulation.tourEnergyXmlPath);
    }

    public int SelectTournamentOppTeam()
    {
        int teamIndex = 0;
        string playOffText = null;
        currentTeamIndex = PlayerPrefs.GetInt("TournamentPlayerTeamIndex");
        LoadPointsTableXml();

        // Counts 0 to 8 are league matches; counts 9, 10 and 11 are the playoff rounds handled
        // below.
        if(PlayerPrefs.GetInt("TournamentLeagueMatchCount") < 9)
        {

            List<string> teamToRemove = new List<string>();
            List<string>teamTotal = new List<string>();

            // Teams to exclude are the player's own team plus every opponent named in its
            // points-table row, where a single space marks an empty slot.
            teamToRemove.Add(teamList[currentTeamIndex]);

            for (int i = 0; i < tourPointTableListData.pointsTableList.Length; i++)
            {
                if(tourPointTableListData.pointsTableList[i].teamName.Equals(teamList[currentTeamIndex]))
                {
                    for (int j = 0; j < tourPointTableListData.pointsTableList[i].oppTeams.Length; j++)
                    {
                        if(!tourPointTableListData.pointsTableList[i].oppTeams[j].oppTeamName.Equals(" "))
                        {
                            teamToRemove.Add(tourPointTableListData.pointsTableList[i].oppTeams[j].oppTeamName);
                        }
                    }
                }
            }

            for (int teams = 0; teams < teamList.Length - 2; teams++)//teamList minus IND XI and World XI
            {
                
                // The loop runs one step past the exclude list, so reaching i == Count means no
                // entry matched and the team is a candidate. Example: player GW, having played CSG
                // and DK, leaves KT, PP, MN, RKB, PK, RR and RH.
                for (int i = 0; i < teamToRemove.Count +1; i++)
                {
                    if(i== teamToRemove.Count)
                    {
                        teamTotal.Add(teamList[teams]);
                    }

                    else if(teamList[teams].Equals(teamToRemove[i]))
                    {
                        break;
                    }
                    
                }
                
            }

            // Int Random.Range excludes its upper bound, so any candidate from 0 to Count - 1 can
            // be drawn.
            string oppSelected = teamTotal[Random.Range(0, teamTotal.Count)];

            for (int i = 0; i < teamList.Length; i++)
            {
                if(teamList[i].Equals(oppSelected))
                {
                    teamIndex = i;
                    break;
                }
            }
            playOffText = "League";
        }

        else
        {
            int teamRank = 0;
            
            // This local list hides the field of the same name.
            List<TourPointsTable> playoffList = new List<TourPointsTable>();

            playoffList = tourPointTableListData.pointsTableList.OrderByDescending(TourPointsTable => TourPointsTable.points).ThenByDescending(TourPointsTable => TourPointsTable.netRunRate).ToList();

            // teamRank is the 1-based position among the top four, or 0 if the player's team, as
            // named in SquadManager.teamList, is not among them.
            for (int i = 0; i < playOffShortlistedTeamCount; i++)
            {
                if(playoffList[i].teamName.Equals(SquadManager.teamList[PlayerPrefs.GetInt("TournamentPlayerTeamIndex")]))
                {
                    teamRank = i + 1;
                }
            }

            if(PlayerPrefs.GetInt("TournamentLeagueMatchCount") == 9)
            {
                // Ranks 1 and 2 meet in Qualifier1. One of ranks 3 and 4 is stored as
                // QualifierSecond1: randVal 0 picks index 3 (rank 4), and randVal 1 picks index 2
                // (rank 3).
                if(teamRank <=2)
                {
                    playOffText = "Qualifier1";

                    randVal = Random.value < 0.5f ? 0 : 1;

                    teamIndex = GetTeamIndex(playoffList[teamRank == 1 ? 1 : 0].teamName);

                    PlayerPrefs.SetInt("QualifierSecond1", GetTeamIndex(playoffList[3 -randVal].teamName));
                }

                else if(teamRank <= 4)
                {
                    // Ranks 3 and 4 play each other, and ranks 1 and 2 are shuffled into Final0
                    // and QualifierSecond1. With rank 0 neither branch runs, so index 0 and a null
                    // stage are saved.
                    playOffText = "Eliminator";

                    teamIndex = GetTeamIndex(playoffList[teamRank == 3 ? 3 : 2].teamName);

                    randVal = Random.value < 0.5f ? 0 : 1;

                    PlayerPrefs.SetInt("Final0", GetTeamIndex(playoffList[randVal].teamName));
                    PlayerPrefs.SetInt("QualifierSecond1", GetTeamIndex(playoffList[1 - randVal].teamName));
                }
            }

            else if(PlayerPrefs.GetInt("TournamentLeagueMatchCount") == 10)
            {
              // Count 10 continues from the stage saved on the previous call.
              if(PlayerPrefs.GetString("TournamentPlayOff").Equals("Eliminator"))
                {
                    playOffText = "Qualifier2";

                    // teamElim is the other top-two team for ranks 1 and 2, and the top team for
                    // any other rank.
                    int teamElim = GetTeamIndex(playoffList[teamRank == 1 ? 1 : 0].teamName);

                    PlayerPrefs.SetInt("QualifierSecond0",PlayerPrefs.GetInt("TournamentPlayerTeamIndex"));
                    Debug.Log((PlayerPrefs.GetInt("QualifierSecond0")));

                    // Final0 is overwritten only when the player ranked in the top two; otherwise
                    // it keeps its earlier value.
                    if (teamRank <= 2)
                    {
                        PlayerPrefs.SetInt("Final0", teamElim);
                    }

                    // The Qualifier2 opponent is the team stored as QualifierSecond1 after the
                    // league.
                    teamIndex = PlayerPrefs.GetInt("QualifierSecond1");
                }

                else if (PlayerPrefs.GetString("TournamentPlayOff").Equals("Qualifier1"))
                {
                    playOffText = "Final";

                    int teamElim = GetTeamIndex(playoffList[teamRank == 1 ? 1 : 0].teamName);

                    // The player goes into Final0. The opponent is drawn at random between this
                    // other top-two team and the stored QualifierSecond1, and is kept as Final1.
                    PlayerPrefs.SetInt("QualifierSecond0", teamElim);

                    PlayerPrefs.SetInt("Final0", PlayerPrefs.GetInt("TournamentPlayerTeamIndex"));

                    randVal = Random.value < 0.5f ? PlayerPrefs.GetInt("QualifierSecond0") : PlayerPrefs.GetInt("QualifierSecond1");

                    teamIndex = randVal;

                    PlayerPrefs.SetInt("Final1", teamIndex);
                }
            }
            else if (PlayerPrefs.GetInt("TournamentLeagueMatchCount") == 11)
            {
                // After Qualifier2 the final is against Final0, and the player fills Final1.
                if (PlayerPrefs.GetString("TournamentPlayOff").Equals("Qualifier2"))
                {
                    playOffText = "Final";
                    teamIndex = PlayerPrefs.GetInt("Final0");
                    PlayerPrefs.SetInt("Final1", PlayerPrefs.GetInt("TournamentPlayerTeamIndex"));
                }
            }

        }

        // Every call saves these two keys, including paths where no branch chose a team or stage.
        PlayerPrefs.SetInt("TOppTeamIndex", teamIndex);

        PlayerPrefs.SetString("TournamentPlayOff", playOffText);

        return teamIndex;
    }

    /// <summary>
    /// Returns 0 when the name is absent, the same index as the first team.
    /// </summary>
    public int GetTeamIndex(string teamName)
    {
        int teamIndex = 0;

        for (int i = 0; i < teamList.Length; i++)
        {
            if (teamList[i].Equals(teamName))
            {
                teamIndex = i;
                break;
            }
        }

        return teamIndex;
    }

#endregion
   
}
