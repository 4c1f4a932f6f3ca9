/*
 * Builds the user's squad and the opponent's squad, each with starters and substitutes, when the
 * squad-selection object wakes. Awake first uses the game mode to pick the XML file paths and the
 * run-rate target bounds. It then loads contract and player data and fills the static squad lists
 * from the player database. The lists are filled per category after contracted players are
 * removed. If SquadSelectionUI already holds players, Awake instead asks that UI to restore the
 * earlier order. Save and the tournament-energy methods write per-player rows, keyed by player id,
 * to XML files that Awake has already located.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// All setup happens in Awake, and the order matters: file paths are set before the contract data
/// is read, and the contract data is loaded before LoadPlayerTeamSquad reads
/// contractPlayerListData.
/// </summary>
public class SquadManager : MonoBehaviour
{
    /// <summary>
    /// Player database; every squad-building method scans its playersList array. When it is null,
    /// Awake fills it through Load() without a path.
    /// </summary>
    public PlayersList_Data playersListData;
    /// <summary>
    /// Each list names ten players, then five weaker ones that the strength sort leaves on the
    /// bench; GetSuperTeamPlayers adds one entry per id found.
    /// </summary>
    int[] indiaXIPlayerID = { 196, 191, 193, 189, 1, 12, 144, 183, 74, 36,123,176,32,107,89 };
    /// <summary>
    /// Its last five ids are the same five as in the India list, and 191 appears in both lists.
    /// </summary>
    int[] worldXIPlayerID = { 181, 187, 191, 192, 182, 186, 188, 194, 195, 185 ,123,176,32,107,89};

    /// <summary>
    /// Static, so the lists keep their contents for the whole session; Awake rebuilds them only
    /// when SquadSelectionUI.currentTeamPlayersList is empty.
    /// </summary>
    public static List<Player> currentSelecetedTeamSquad;
    public static List<Player> currentSelecetedTeamSubstitute;

    /// <summary>
    /// Only regular teams get opponent substitutes; for team index 10 or 11 only oppTeamSquad is
    /// assigned.
    /// </summary>
    public static List<Player> oppTeamSquad;
    public static List<Player> oppTeamSubstitute;

    /// <summary>
    /// Index into teamList; 10 and 11 are the IND and WXI entries, which are built from fixed id
    /// lists rather than from the team column.
    /// </summary>
    public int currentTeamIndex;
    /// <summary>
    /// In tournament mode this is read from PlayerPrefs only when no squad file exists; otherwise
    /// it keeps whatever value it already had.
    /// </summary>
    public static int oppTeamIndex;

    /// <summary>
    /// Scratch lists, recreated on every LoadPlayerTeamSquad or LoadOppTeamSquad call, holding one
    /// team's players of one category sorted by strength.
    /// </summary>
    private List<Player> currentSquadbatsman ;
    private List<Player> currentSquadallRounder;
    private List<Player> currentSquadbowler ;

    /// <summary>
    /// Default starter quotas used when there are no contract players: 3 + 3 + 4 = 10, plus the
    /// user's own player, makes 11.
    /// </summary>
    public static int batsmanCount = 3;
    public static int allrounderCount = 3;
    public static int bowlerCount = 4;

    public string squadXmlPath;
    public string fileName;
    private List<SquadPlayer> squadPlayersData;
    public SquadListData squadListData;

    public static int targetScore = 0;

    TargetScore targetScoreScript;
    /// <summary>
    /// Copied from TargetScore in Awake; the values depend on mode and, in tournaments, on the
    /// league or play-off stage.
    /// </summary>
    public int dividerTarget;
    public int minTarget;
    public int maxTarget;

    TourPointTableListData tourPointsListData;

    ContractPlayerListData contractPlayerListData;
    /// <summary>
    /// Static path to the mode-specific contract file; contract data is loaded only if this file
    /// exists.
    /// </summary>
    public static string contractXmlPath;

    /// <summary>
    /// Hidden from the inspector because Awake always sets it to 11, and it caps how many players
    /// LoadPlayerTeamSquad puts in the main list.
    /// </summary>
    [HideInInspector]
    public int mainPlayersCount;
    /// <summary>
    /// Set to 5 in Awake; LoadPlayerTeamSquad has a local variable with the same name, so there it
    /// is reached through this.
    /// </summary>
    [HideInInspector]
    public int substituteCount;

    private SquadSelectionUI squadSelectionUI;
    string contractPlayersFileName;

    public static bool isTSimulationActive = false;

    public TourPlayerEnergyListData tourEnergyListData;
    public static string tourEnergyXmlPath;

    public int energyReductionVal;
    public int minumPower;

    /// <summary>
    /// Position is the team index; an entry is compared with Player.team to choose that team's
    /// players from the database.
    /// </summary>
    public static string[] teamList =
    {
        "CSG","DK","GW","KT","PP",
        "MN","RKB","PK","RR","RH",
        "IND","WXI"
    };

    void Awake()
    {
        energyReductionVal = 10;
        minumPower = 30;
        mainPlayersCount = 11;
        substituteCount = 5;

        // Friendly and tournament modes keep separate contract files, so contracts in one mode do
        // not affect the other.
        if (GameMode_UI.gameMode == (int)GameType.FriendlyMatch)
        {
            contractPlayersFileName = "FContractPlayers.xml";
        }
        else
        {
            contractPlayersFileName = "TContractPlayers.xml";

        }
        squadSelectionUI = FindObjectOfType<SquadSelectionUI>();
        targetScoreScript = FindObjectOfType<TargetScore>();
        // GetFileName returns null for any mode other than friendly or tournament, and
        // Path.Combine rejects a null part, so Awake expects one of those two modes.
        fileName = GetFileName();
        //Getting the xml path based on the platform.
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            // The Windows player keeps these files under the game's data folder; other platforms
            // use the writable persistent data folder.
            squadXmlPath = Path.Combine(Application.dataPath, fileName);
            contractXmlPath = Path.Combine(Application.dataPath, contractPlayersFileName);
            tourEnergyXmlPath = Path.Combine(Application.dataPath, "TourEnergy.xml");
        }
        else
        {
            squadXmlPath = Path.Combine(Application.persistentDataPath, fileName);
            contractXmlPath = Path.Combine(Application.persistentDataPath, contractPlayersFileName);
            tourEnergyXmlPath = Path.Combine(Application.persistentDataPath, "TourEnergy.xml");

        }

        // The null check means the contract file is read at most once for each component.
        if (File.Exists(contractXmlPath) && contractPlayerListData == null)
        {
            contractPlayerListData = new ContractPlayerListData();
            contractPlayerListData = contractPlayerListData.Load(contractXmlPath);
        }

        //Fetching the currentTeamindex and OppTeamIndex and SettingTargetScore for both Friendly and Tournamnet Gamemode.

        if (GameMode_UI.gameMode == (int)GameType.FriendlyMatch)                                       // For Friendly Game Mode.
        {
            // In friendly mode both team indices come from static fields that FriendlyUI has
            // already set.
            currentTeamIndex = FriendlyUI.friendly_PlayerTeamIndex;
            oppTeamIndex = FriendlyUI.friendly_OppTeamIndex;

            dividerTarget = targetScoreScript.leagueDivder;
            minTarget = targetScoreScript.FInitMinRunRate;
            maxTarget = targetScoreScript.FInitMaxRunRate;
        }
        else if(GameMode_UI.gameMode == (int)GameType.Tournament)                            // For Tournament Game Mode.
        {
            // Tournament energy data is loaded here so that TournamentEnergyIntitalPlayerAdd and
            // related calls have a non-null tourEnergyListData.
            LoadTourEnergyXml();
            currentTeamIndex = PlayerPrefs.GetInt("TournamentPlayerTeamIndex");

            // League matches use the friendly bounds; from the ninth match on, the final divider
            // is used. For example, count 9 with TournamentPlayOff not equal to "Final" gives
            // finalDivder with the semi-final bounds.
            if (PlayerPrefs.GetInt("TournamentLeagueMatchCount") < 9)
            {
                minTarget = targetScoreScript.FInitMinRunRate;
                maxTarget = targetScoreScript.FInitMaxRunRate;
                dividerTarget = targetScoreScript.leagueDivder;
            }
            else
            {
                dividerTarget = targetScoreScript.finalDivder;
                if (PlayerPrefs.GetString("TournamentPlayOff").Equals("Final")){
                    minTarget = targetScoreScript.TFinalInitMinRunRate;
                    maxTarget = targetScoreScript.TFinalInitMaxRunRate;
                }
                else
                {
                    minTarget = targetScoreScript.TSemiInitMinRunRate;
                    maxTarget = targetScoreScript.TSemiInitMaxRunRate;
                }
            }

            // A missing squad file together with a saved opponent means the stored opponent is
            // reused; the key is read only if it exists.
            if(!File.Exists(squadXmlPath) && PlayerPrefs.HasKey("TOppTeamIndex"))
                oppTeamIndex = PlayerPrefs.GetInt("TOppTeamIndex");
        }

        //Loading the Player XML file from SO.
        if (playersListData == null)
        {
            // Load's return value replaces the temporary instance, which exists only so that Load
            // can be called.
            playersListData = new PlayersList_Data();
            playersListData = playersListData.Load();
        }

        //Initializing Squad selection UI to create the list and Deactivate the Swap Button when the team index is 10 or 11 (India Team or World Team)
        squadSelectionUI.CreateSquadList();

        // Teams 10 and 11 are fixed line-ups, so the UI's swap function is turned off for them.
        if (currentTeamIndex == 10 || currentTeamIndex == 11)
        {
            squadSelectionUI.SwapFunctionUI(false);                                     // Deactivating Swap Funtion.
        }
        else
        {
            squadSelectionUI.SwapFunctionUI(true);
        }

        //Set the initial squad players to current Selected and Opponnent Team Squad for both First time and When second time Game Activates.
        if (SquadSelectionUI.currentTeamPlayersList.Count == 0)
        {
            // An empty UI list means a first build: every static list is replaced with a new empty
            // one before filling.
            currentSelecetedTeamSquad = new List<Player>();
            currentSelecetedTeamSubstitute = new List<Player>();

            oppTeamSquad = new List<Player>();
            oppTeamSubstitute = new List<Player>();

            if (currentTeamIndex != 10 && currentTeamIndex != 11)
            {
                LoadPlayerTeamSquad(currentTeamIndex, currentSelecetedTeamSquad, currentSelecetedTeamSubstitute);
                // Substitutes are ordered strongest batter first, with bowling strength breaking
                // ties.
                currentSelecetedTeamSubstitute = currentSelecetedTeamSubstitute.OrderByDescending(Player => Player.battingStrength).ThenByDescending(Player => Player.bowlingStrength).ToList();
            }
            else if (currentTeamIndex == 10)
            {
                // The super-team path fills only the squad, so currentSelecetedTeamSubstitute
                // stays empty for India and World teams.
                currentSelecetedTeamSquad = GetSuperTeamPlayers(indiaXIPlayerID);
            }
            else
            {
                currentSelecetedTeamSquad = GetSuperTeamPlayers(worldXIPlayerID);
            }
            //Sorting Squad list based on Batting and Bowling Strength
            currentSelecetedTeamSquad = currentSelecetedTeamSquad.OrderByDescending(Player => Player.battingStrength).ThenByDescending(Player => Player.bowlingStrength).ToList();
            // Both squad builders already add the user's player, so this call drops it by id and
            // puts a fresh copy back at index 0 after sorting.
            currentSelecetedTeamSquad = SetCurrentPlayerAsFirstPref(currentSelecetedTeamSquad);

            if (oppTeamIndex != 10 && oppTeamIndex != 11)
            {
                // Fills the opponent lists in place; the static list objects created above are the
                // ones that get populated.
                LoadOppTeamSquad(oppTeamIndex, oppTeamSquad, oppTeamSubstitute);
            }
            else if (oppTeamIndex == 10)//INDIA
            {
                oppTeamSquad = GetSuperTeamPlayers(indiaXIPlayerID);
            }
            else//WORLD
            {
                oppTeamSquad = GetSuperTeamPlayers(worldXIPlayerID);
            }

            // An existing squad file means a squad was saved earlier, so the UI loads that data
            // instead of the list just built.
            if (File.Exists(squadXmlPath))
            {
                squadSelectionUI.SetAlreadyCreatedSqauadData();
            }
            else
            {
                //Invoked to set the initial squad to the UI.
                squadSelectionUI.SetCurrentSquadData();
            }
        }
        //Member called when the second time game runs to fetch the previous squad data.
        else
        {
            // Repeat activation: the static lists and the UI list are kept, and only the UI's
            // meters and order are refreshed.
            SetPrevSelectedSquadData();
        }

        // Created here so that Save can call squadListData.Load and SaveSquadData even on the
        // first save.
        if (squadListData == null)
            squadListData = new SquadListData();

    }

    /// <summary>
    /// Builds a new list with the user's player first, then copies every entry whose id is not
    /// MyPlayerID, keeping their order. Example: [A, Me, B] becomes [Me, A, B].
    /// </summary>
    private List<Player> SetCurrentPlayerAsFirstPref(List<Player> sortedPlayerList)
    {
        List<Player> EndSortedList = new List<Player>();

        EndSortedList.Add(GetandCreateMyPlayerDetails());

        for (int i = 0; i < sortedPlayerList.Count; i++)
        {
            if (sortedPlayerList[i].id != PlayerPrefs.GetInt("MyPlayerID"))
            {
                EndSortedList.Add(sortedPlayerList[i]);
            }
        }
        return EndSortedList;
    }

    //Fetching the user created Player from palyerPrefs.
    private Player GetandCreateMyPlayerDetails()
    {
        // Each call builds a new Player from PlayerPrefs; missing keys give PlayerPrefs' defaults
        // of 0 or an empty string.
        return new Player
        {
            id = PlayerPrefs.GetInt("MyPlayerID"),
            playerName = PlayerPrefs.GetString("MyPlayerName"),
            battingType = PlayerPrefs.GetString("MyPlayerBattingType"),
            battingStrength = PlayerPrefs.GetInt("MyPlayerBatPow"),
            bowlingStrength = PlayerPrefs.GetInt("MyPlayerBowPow"),
            skinColor = PlayerPrefs.GetString("MyPlayerSkinColor"),
            playerType = PlayerPrefs.GetString("MyPlayerType"),
        };
    }

    //Choose the players based on category like batsmans,allrounders,bowlers to the squad Lists based on the batting and bowling strength.
    private void LoadPlayerTeamSquad(int teamIndex, List<Player> mainPlayers, List<Player> substitutePlayers)
    {
        // Starter quotas for each category, filled either from the contract split below or from
        // the static defaults.
        int currentMainSquadbatsmanCount = 0;
        int currentMainSquadallRounderCount = 0;
        int currentMainSquadbowlerCount = 0;
        int substituteCount = 0;

        currentSquadbatsman = new List<Player>();
        currentSquadallRounder = new List<Player>();
        currentSquadbowler = new List<Player>();

        // The user's player is always the first starter, so at most ten more starters are added.
        mainPlayers.Add(GetandCreateMyPlayerDetails());

        // Contracted players are matched to database entries in contract-file order. They fill the
        // main list up to mainPlayersCount, then the substitutes up to five, and any further
        // matches are dropped.
        if (File.Exists(contractXmlPath) && contractPlayerListData.contractPlayerList.Length != 0)
        {
            for (int i = 0; i < contractPlayerListData.contractPlayerList.Length; i++)
            {
                for (int j = 0; j < playersListData.playersList.Length; j++)
                {
                    if (contractPlayerListData.contractPlayerList[i].id == playersListData.playersList[j].id)
                    {
                        if (mainPlayers.Count < mainPlayersCount)
                        {
                            mainPlayers.Add(playersListData.playersList[j]);
                        }
                        else if (substitutePlayers.Count < this.substituteCount)
                        {
                            substitutePlayers.Add(playersListData.playersList[j]);
                        }
                    }
                }

            }
            // The free starter slots are split across the three categories, with batsmen and then
            // bowlers taking the extra. Example: user plus 5 contracts makes 6, leaving 5 free, so
            // 5/3 = 1 remainder 2, which gives 2 batsmen, 2 bowlers and 1 all-rounder.
            int fairDivision = (mainPlayersCount - mainPlayers.Count) / 3;
            int remainder = (mainPlayersCount - mainPlayers.Count) % 3;

            if (remainder == 1)
            {
                currentMainSquadbatsmanCount = fairDivision + 1;
                currentMainSquadbowlerCount = fairDivision;
                currentMainSquadallRounderCount = fairDivision;
            }
            else if (remainder == 2)
            {
                currentMainSquadbatsmanCount = fairDivision + 1;
                currentMainSquadbowlerCount = fairDivision + 1;
                currentMainSquadallRounderCount = fairDivision;
            }
            else
            {
                currentMainSquadbatsmanCount = fairDivision;
                currentMainSquadbowlerCount = fairDivision;
                currentMainSquadallRounderCount = fairDivision;
            }

            // Only the substitute places that contract players left open are filled from this
            // team's leftover players.
            substituteCount = this.substituteCount - substitutePlayers.Count;

        }
        else
        {
            currentMainSquadbatsmanCount = batsmanCount;
            currentMainSquadallRounderCount = allrounderCount;
            currentMainSquadbowlerCount = bowlerCount;
            // Without contracts, the full five substitutes come from the team's leftovers.
            substituteCount = 5;
        }

        //Sort players as batsman, allrounder and bowler.
        for (int i = 0; i < playersListData.playersList.Length; i++)
        {
            // Players whose playerType is none of the three strings are ignored and never join
            // either list.
            if (teamList[teamIndex].Equals(playersListData.playersList[i].team))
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

        // Batsmen are ranked by batting, all-rounders by batting plus bowling, and bowlers by
        // bowling, so SortSquad takes the best of each.
        currentSquadbatsman = currentSquadbatsman.OrderByDescending(Player => Player.battingStrength).ToList();
        currentSquadallRounder = currentSquadallRounder.OrderByDescending(Player => Player.battingStrength + Player.bowlingStrength).ToList();
        currentSquadbowler = currentSquadbowler.OrderByDescending(Player => Player.bowlingStrength).ToList();

        List<Player> batsmanList = new List<Player>();
        List<Player> bowlerList = new List<Player>();
        List<Player> allRounderList = new List<Player>();

        // Contracted players are dropped from the team's category lists because they were already
        // placed above and would otherwise appear twice.
        for (int i = 0; i < currentSquadbatsman.Count; i++)
        {
            if (File.Exists(contractXmlPath) && contractPlayerListData.contractPlayerList.Length != 0)
            {
                int contractCount = 0;
                for (int j = 0; j < contractPlayerListData.contractPlayerList.Length; j++)
                {
                    if (contractPlayerListData.contractPlayerList[j].id == currentSquadbatsman[i].id)
                    {
                        contractCount++;
                        break;
                    }
                }

                if (contractCount == 0)
                {
                    batsmanList.Add(currentSquadbatsman[i]);
                }

            }
            else
            {
                batsmanList.Add(currentSquadbatsman[i]);
            }

        }

        for (int i = 0; i < currentSquadbowler.Count; i++)
        {
            if (File.Exists(contractXmlPath) && contractPlayerListData.contractPlayerList.Length != 0)
            {
                int contractCount = 0;
                for (int j = 0; j < contractPlayerListData.contractPlayerList.Length; j++)
                {
                    if (contractPlayerListData.contractPlayerList[j].id == currentSquadbowler[i].id)
                    {
                        contractCount++;
                        break;
                    }
                }

                if (contractCount == 0)
                {
                    bowlerList.Add(currentSquadbowler[i]);
                }

            }
            else
            {
                bowlerList.Add(currentSquadbowler[i]);
            }
        }

        for (int i = 0; i < currentSquadallRounder.Count; i++)
        {
            if (File.Exists(contractXmlPath) && contractPlayerListData.contractPlayerList.Length != 0)
            {
                int contractCount = 0;
                for (int j = 0; j < contractPlayerListData.contractPlayerList.Length; j++)
                {
                    if (contractPlayerListData.contractPlayerList[j].id == currentSquadallRounder[i].id)
                    {
                        contractCount++;
                        break;
                    }
                }

                if (contractCount == 0)
                {
                    allRounderList.Add(currentSquadallRounder[i]);
                }

            }
            else
            {
                allRounderList.Add(currentSquadallRounder[i]);
            }
        }

        List<Player> leftoverPlayers = new List<Player>();

        // Each category gives its quota to the main list and the rest to leftoverPlayers; a
        // category with fewer players than its quota leaves the main list short, and no other
        // category fills the gap.
        SortSquad(batsmanList, currentMainSquadbatsmanCount, mainPlayers, leftoverPlayers);
        SortSquad(allRounderList, currentMainSquadallRounderCount, mainPlayers, leftoverPlayers);
        SortSquad(bowlerList, currentMainSquadbowlerCount, mainPlayers, leftoverPlayers);

        // The remaining players are ranked by batting, then bowling, so the first substituteCount
        // entries become the substitutes.
        leftoverPlayers = leftoverPlayers.OrderByDescending(Player => Player.battingStrength).ThenByDescending(Player => Player.bowlingStrength).ToList();

        // This indexes leftoverPlayers directly, so the team must have at least substituteCount
        // leftover players or an out-of-range exception is thrown.
        for (int i = 0; i < substituteCount; i++)
        {
            substitutePlayers.Add(leftoverPlayers[i]);
        }
    }

    /// <summary>
    /// Reloads the energy file, then adds a zero-energy row for each UI squad player whose id is
    /// not already present. Existing rows, and their energy values, are kept before the file is
    /// saved again.
    /// </summary>
    public void TournamentEnergyAddSquadPlayerstoXml()
    {
        LoadTourEnergyXml();

        List<TourPlayerEnergy> tourPlayerList = new List<TourPlayerEnergy>();

        tourPlayerList = tourEnergyListData.tourPlayerEnergyList.ToList();

        for (int i = 0; i < SquadSelectionUI.currentTeamPlayersList.Count; i++)
        {
            int count = 0;
            for(int j = 0; j < tourPlayerList.Count; j++)
            {
                if(SquadSelectionUI.currentTeamPlayersList[i].id == tourPlayerList[j].id)
                {
                    count++;
                }
            }

            // Only a total of zero matters; an id with several matching rows is still left alone.
            if(count == 0)
            {
                TourPlayerEnergy tourPlayer = new TourPlayerEnergy(SquadSelectionUI.currentTeamPlayersList[i].id,0);
                tourPlayerList.Add(tourPlayer);
            }
        }

        tourEnergyListData.tourPlayerEnergyList = tourPlayerList.ToArray();
        tourEnergyListData.Save(tourEnergyXmlPath);

    }

    //To write the tour Player Energy while selecting teams.
    public void TournamentEnergyIntitalPlayerAdd()
    {
        // Replaces the whole energy list with one zero-energy row per current UI player,
        // discarding earlier rows; tourEnergyListData must already be loaded.
        List<TourPlayerEnergy> tourPlayerList = new List<TourPlayerEnergy>();

        for (int i = 0; i < SquadSelectionUI.currentTeamPlayersList.Count; i++)
        {
            TourPlayerEnergy tourPlayer = new TourPlayerEnergy(SquadSelectionUI.currentTeamPlayersList[i].id, 0);
            tourPlayerList.Add(tourPlayer);
        }

        tourEnergyListData.tourPlayerEnergyList = tourPlayerList.ToArray();

        tourEnergyListData.Save(tourEnergyXmlPath);
    }

    /// <summary>
    /// The instance is created only so that Load can be called on it; the loaded object then
    /// replaces it.
    /// </summary>
    public void LoadTourEnergyXml()
    {
        if (tourEnergyListData == null)
        {
            tourEnergyListData = new TourPlayerEnergyListData();
        }

        tourEnergyListData = tourEnergyListData.Load(tourEnergyXmlPath);
    }

    //Choose the Players based on category likebatsmans,allrounders,bowlers based on the batting and bowling strength.
    private void LoadOppTeamSquad(int teamIndex, List<Player> mainPlayers, List<Player> substitutePlayers)
    {
        // Opponents have no user player, so the quotas add up to all 11 starters: 4 batsmen, 3
        // all-rounders and 4 bowlers.
        int squadbatsmanCount = 4;
        int squadallRounderCount = 3;
        int squadbowlerCount = 4;
        int substitutePlayerCount = 5;

        currentSquadbatsman = new List<Player>();
        currentSquadallRounder = new List<Player>();
        currentSquadbowler = new List<Player>();

        List<Player> batsmanList = new List<Player>();
        List<Player> bowlerList = new List<Player>();
        List<Player> allRounderList = new List<Player>();

        for (int i = 0; i < playersListData.playersList.Length; i++)
        {
            if (teamList[teamIndex].Equals(playersListData.playersList[i].team))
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

        currentSquadbatsman = currentSquadbatsman.OrderByDescending(Player => Player.battingStrength).ToList();
        currentSquadallRounder = currentSquadallRounder.OrderByDescending(Player => Player.battingStrength + Player.bowlingStrength).ToList();
        currentSquadbowler = currentSquadbowler.OrderByDescending(Player => Player.bowlingStrength).ToList();

        // Players contracted to the user are removed from the opponent's pool, so the two squads
        // do not share them.
        if (File.Exists(contractXmlPath) && contractPlayerListData.contractPlayerList.Length != 0)
        {
            batsmanList = EliminateOppTeamContractPlayers(currentSquadbatsman);
            bowlerList = EliminateOppTeamContractPlayers(currentSquadbowler);
            allRounderList = EliminateOppTeamContractPlayers(currentSquadallRounder);
        }
        else
        {
            // Without contracts, these names point at the same scratch lists and are not copies.
            batsmanList = currentSquadbatsman;
            allRounderList = currentSquadallRounder;
            bowlerList = currentSquadbowler;
        }

        List<Player> leftoverPlayers = new List<Player>();

        SortSquad(batsmanList, squadbatsmanCount, mainPlayers, leftoverPlayers);
        SortSquad(allRounderList, squadallRounderCount, mainPlayers, leftoverPlayers);
        SortSquad(bowlerList, squadbowlerCount, mainPlayers, leftoverPlayers);

        leftoverPlayers = leftoverPlayers.OrderByDescending(Player => Player.battingStrength).ThenByDescending(Player => Player.bowlingStrength).ToList();

        // Like the player side, this indexes leftoverPlayers directly, so the team needs at least
        // five players beyond its 11 starters.
        for (int i = 0; i < substitutePlayerCount; i++)
        {
            substitutePlayers.Add(leftoverPlayers[i]);
        }
    }

    /// <summary>
    /// Returns a new list with every player whose id is not in the contract list, keeping the
    /// sorted order. It reads contractPlayerListData, so callers check that the contract file
    /// exists first.
    /// </summary>
    private List<Player> EliminateOppTeamContractPlayers(List<Player> categoryList)
    {
        List<Player> uncontractedPlayers = new List<Player>();
        for (int i = 0; i < categoryList.Count; i++)
        {
            int contractCount = 0;
            for (int j = 0; j < contractPlayerListData.contractPlayerList.Length; j++)
            {
                if (categoryList[i].id == contractPlayerListData.contractPlayerList[j].id)
                {
                    contractCount++;

                    break;
                }
            }

            if (contractCount == 0)
            {
                uncontractedPlayers.Add(categoryList[i]);
            }
        }

        return uncontractedPlayers;
    }
    //Member use to sort main and subtitution list
    private void SortSquad(List<Player> categoryPlayer, int mainPlayerCount, List<Player> mainPlayers, List<Player> substitutePlayers)
    {
        for (int i = 0; i < categoryPlayer.Count; i++)
        {
            if (i < mainPlayerCount)
            {
                mainPlayers.Add(categoryPlayer[i]);
            }
            else
            {
                substitutePlayers.Add(categoryPlayer[i]);
            }
        }
    }
    //To Save the squad data to xml file for further use like match play statistics.
    public void Save(List<Player> fullSquad)
    {
        squadPlayersData = new List<SquadPlayer>();

        // An existing file supplies the stored rows, so the SaveSquadData call below works from
        // earlier statistics rather than zeros.
        if (File.Exists(squadXmlPath))           //If the file exist read from xml.
        {
            squadListData = squadListData.Load(squadXmlPath);
            squadPlayersData = squadListData.squadPlayersList.ToList();
        }
        else                                     //If the file doesn't exist populate new list. 
        {
            for (int i = 0; i < fullSquad.Count; i++)
            {
                // New rows start with a single-space batsman status and zero for every statistic,
                // one for each player in fullSquad.
                SquadPlayer squadPlayer = new SquadPlayer(fullSquad[i].id, " ", 0, 0, 0, 0, 0.0f, 0, 0, 0);
                squadPlayersData.Add(squadPlayer);
            }
        }
        squadListData.SaveSquadData(squadPlayersData, fullSquad);

        if (File.Exists(squadXmlPath))
        {
            // The old file is deleted first, so Save writes a new file rather than into the old
            // one.
            File.Delete(squadXmlPath);
        }
        squadListData.Save(squadXmlPath);
    }


    /// <summary>
    /// Gives the mode-specific squad file name, so friendly and tournament squads are stored apart;
    /// any other mode gives null.
    /// </summary>
    private string GetFileName()
    {
        string fileName = null;
        if (GameMode_UI.gameMode == (int)GameType.FriendlyMatch)
        {
            fileName = "Friendly_SquadList.xml";

        }
        else if (GameMode_UI.gameMode == (int)GameType.Tournament)
        {
            fileName = "Tournament_SquadList.xml";

        }
        return fileName;
    }

    /// <summary>
    /// Returns the user's player followed by the first database match for each id, in array order;
    /// ids with no match are skipped without error.
    /// </summary>
    private List<Player> GetSuperTeamPlayers(int[] superTeamID)
    {
        List<Player> superTeamPlayersList = new List<Player>();

        superTeamPlayersList.Add(GetandCreateMyPlayerDetails());

        for (int i = 0; i < superTeamID.Length; i++)
        {
            for (int j = 0; j < playersListData.playersList.Length; j++)
            {
                if (playersListData.playersList[j].id == superTeamID[i])
                {
                    superTeamPlayersList.Add(playersListData.playersList[j]);

                    break; 
                }
            }
        }
        return superTeamPlayersList;
    }

    /// <summary>
    /// Delegates to the UI to reset meter positions and reapply the stored player order; no squad
    /// list is rebuilt here.
    /// </summary>
    private void SetPrevSelectedSquadData()
    {
        squadSelectionUI.MeterPosIntialValueDeclartion();

        squadSelectionUI.UpdatePlayerOrder();
    }
}

/// <summary>
/// One player's batting and bowling figures for a match, stored as XML attributes; XmlSerializer
/// needs the public parameterless constructor.
/// </summary>
[System.Serializable]
public class SquadPlayer
{
    [XmlAttribute("id")]
    public int id;

    [XmlAttribute("batsmanStatus")]
    public string batsmanStatus;

    [XmlAttribute("runScored")]
    public int runScored;

    [XmlAttribute("ballsTaken")]
    public int ballsTaken;

    [XmlAttribute("four")]
    public int four;

    [XmlAttribute("six")]
    public int six;

    /// <summary>
    /// Stored as a float, so partial overs can be saved as fractional values.
    /// </summary>
    [XmlAttribute("overs")]
    public float overs;

    [XmlAttribute("maidens")]
    public int maidens;

    [XmlAttribute("runsGave")]
    public int runsGave;

    [XmlAttribute("wicketsTook")]
    public int wicketsTook;

    public SquadPlayer(int id, string batsmanStatus, int runScored, int ballsTaken, int four, int six, float overs, int maidens, int runsGave, int wicketsTook)
    {
        this.id = id;
        this.batsmanStatus = batsmanStatus;
        this.runScored = runScored;
        this.ballsTaken = ballsTaken;
        this.four = four;
        this.six = six;
        this.overs = overs;
        this.maidens = maidens;
        this.runsGave = runsGave;
        this.wicketsTook = wicketsTook;
    }
    public SquadPlayer() { }
}
