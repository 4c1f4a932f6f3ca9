/*
 * Handles the game-mode menu. A button press sets the static gameMode and the static XML paths
 * that later scenes read, then either offers to resume an unfinished friendly match or tournament,
 * or clears old files and loads the setup scene. A friendly match counts as unfinished while the
 * FTargetScore PlayerPrefs key exists, and a tournament while the points-table XML exists. The
 * fileName and contractXmlFileName fields must be set before SetXmlPath builds the paths from
 * them.
 */
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameMode_UI : MonoBehaviour
{

    /// <summary>
    /// Static, so GameManager and the other scenes read the paths chosen here after the menu scene
    /// has unloaded.
    /// </summary>
    public static string squadXmlPath, pointsTablePath, tourHighScoreXmlPath;
    public string fileName;
    /// <summary>
    /// Holds a GameMode value cast to int. GameManager branches on it for targets, rules and
    /// post-match handling.
    /// </summary>
    public static int gameMode;


    public GameObject contiueMatchUI;
    public GameObject gameModeUI;
    public Text typeMatchTxt;
    public Text contiuebutTxt;
    public Text reButTxt;

    public static string contractXmlPath;
    private string contractXmlFileName;
    private string tourPlayerEnergyXmlPath;


    private InterstitialsAd interstitialAds;
    void Awake()
    {
        GameManager.matchStart = 0;

        // Same persistent-scene lookup as in GameManager.Awake, except that here BGM is switched
        // back on for the menu.
        GameObject temp = new GameObject();
        temp.name = "Temp";
        DontDestroyOnLoad(temp);
        GameObject[] rootObjects = temp.scene.GetRootGameObjects();
        for (int i = 0; i < rootObjects.Length; ++i)
        {
            if (rootObjects[i].name.Equals("BGM"))
            {
                rootObjects[i].SetActive(true);

            }
            else if (rootObjects[i].name.Equals("Tutorial"))
            {
                rootObjects[i].SetActive(true);
            }
            else if (rootObjects[i].name.Equals("Temp"))
            {
                Destroy(rootObjects[i]);
            }
        }

        contiueMatchUI.SetActive(false);
        gameModeUI.SetActive(true);

        interstitialAds=FindObjectOfType<InterstitialsAd>();

    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back_But();


        }
    }
    public void Back_But()
    {
        SceneLoad.LoadMethod("MainMenu", this);
    }
    public void Friendly_But()
    {
        gameMode = (int)GameMode.CUSTOM_MODE;
        // Must be set before SetXmlPath, which joins fileName and contractXmlFileName into the
        // static paths.
        fileName = "Friendly_SquadList.xml";

        contractXmlFileName = "FContractPlayers.xml";
        SetXmlPath();
        if (PlayerPrefs.HasKey("FTargetScore"))
        {
            contiueMatchUI.SetActive(true);
            typeMatchTxt.text = "Unfinished Match";
            contiuebutTxt.text = "Continue Match";
            reButTxt.text = "New Match";
            gameModeUI.SetActive(false);
        }
        else
        {

            // Removes any leftover friendly squad file so that a new match starts from an empty
            // squad.
            if (File.Exists(squadXmlPath))
            {
                File.Delete(squadXmlPath);
            }
            CreateContractPlayerXml();
            SceneLoad.LoadMethod("FriendlyTeamSelect", this);
        }
    }
    public void Campaign_But()
    {
        gameMode = (int)GameMode.Campaign;
        fileName = "CamPaign_SquadList.xml";
        // Only the squad path is set for the campaign. The points-table, high-score, contract and
        // energy paths keep whatever values they last had.
        squadXmlPath = Path.Combine(Application.platform == RuntimePlatform.OSXPlayer ? Application.dataPath : Application.persistentDataPath, fileName);
        if (File.Exists(squadXmlPath))
        {
            File.Delete(squadXmlPath);
        }
        SceneLoad.LoadMethod("Campaign", this);
    }
    public void Tournament_But()
    {
        gameMode = (int)GameMode.TOUR_MODE;
        fileName = "Tournament_SquadList.xml";

        contractXmlFileName = "TContractPlayers.xml";
        SetXmlPath();
        // The points-table file lasts for the whole tournament, so it is what marks a tournament
        // as unfinished.
        if (File.Exists(pointsTablePath))
        {
            contiueMatchUI.SetActive(true);
            typeMatchTxt.text = "Unfinished Tournament";
            contiuebutTxt.text = "Continue Tournament";
            reButTxt.text = "New Tournament";
            gameModeUI.SetActive(false);
        }
        else
        {
            CreateContractPlayerXml();
            CreateTournamentEnergyXml();
            SceneLoad.LoadMethod("TournamentNewStart", this);

        }
    }
    /// <summary>
    /// Uses the application data folder on macOS standalone and the persistent data folder on every
    /// other platform, the same rule GameManager uses.
    /// </summary>
    private void SetXmlPath()
    {
        if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            squadXmlPath = Path.Combine(Application.dataPath, fileName);
            pointsTablePath = Path.Combine(Application.dataPath, "PointsTable.xml");
            tourHighScoreXmlPath = Path.Combine(Application.dataPath, "TourHighScore.xml");
            contractXmlPath = Path.Combine(Application.dataPath, contractXmlFileName);
            tourPlayerEnergyXmlPath = Path.Combine(Application.dataPath, "TourEnergy.xml");
        }
        else
        {
            squadXmlPath = Path.Combine(Application.persistentDataPath, fileName);
            pointsTablePath = Path.Combine(Application.persistentDataPath, "PointsTable.xml");
            tourHighScoreXmlPath = Path.Combine(Application.persistentDataPath, "TourHighScore.xml");
            contractXmlPath = Path.Combine(Application.persistentDataPath, contractXmlFileName);
            tourPlayerEnergyXmlPath = Path.Combine(Application.persistentDataPath, "TourEnergy.xml");
        }
    }

    public void RematchBut()
    {
        ForfeitScript forfeit = new ForfeitScript();

        // Runs before the mode check, so the squad file is deleted even when gameMode is campaign
        // and no scene is loaded.
        File.Delete(squadXmlPath);
        if (gameMode == (int)GameMode.CUSTOM_MODE)
        {

            forfeit.FriendlyForfeit();
            CreateContractPlayerXml();
            SceneLoad.LoadMethod("FriendlyTeamSelect", this);
        }
        else if (gameMode == (int)GameMode.TOUR_MODE)
        {
            forfeit.TournamentForfeit();
            CreateContractPlayerXml();
            CreateTournamentEnergyXml();
            SceneLoad.LoadMethod("TournamentNewStart", this);

        }
    }
    public void ContiueBut()
    {
        if (gameMode == (int)GameMode.CUSTOM_MODE)
        {
            SceneLoad.LoadMethod("GameScene", this);
        }
        else if (gameMode == (int)GameMode.TOUR_MODE)
        {
            // TTargetScore exists only while a tournament match is in progress. Without it, play
            // resumes at the match schedule after the stale squad file is removed.
            if (PlayerPrefs.HasKey("TTargetScore"))
            {
                SceneLoad.LoadMethod("GameScene", this);
            }
            else
            {
                PlayerPrefs.DeleteKey("TTargetScore");
                if (File.Exists(squadXmlPath))
                {
                    File.Delete(squadXmlPath);
                }

                SceneLoad.LoadMethod("TournamentMatchSchedule", this);
            }
        }

    }
    public void CancelBut()
    {
        contiueMatchUI.SetActive(false);
        gameModeUI.SetActive(true);
    }
    private void CreateContractPlayerXml()
    {
        // Only creates the file if it is missing, so contracts signed earlier are kept.
        if (!File.Exists(contractXmlPath))
        {
            ContractPlayerListData contractPlayerListData = new ContractPlayerListData();
            List<ContractPlayer> contractPlayerList = new List<ContractPlayer>();
            contractPlayerListData.contractPlayerList = contractPlayerList.ToArray();
            contractPlayerListData.Save(contractXmlPath);
        }
    }
    private void CreateTournamentEnergyXml()
    {
        // Always overwrites the energy file with an empty list, so every new tournament or rematch
        // starts without stored energy values.
        TourPlayerEnergyListData tourPlayerEnergyListData = new TourPlayerEnergyListData();
        List<TourPlayerEnergy> tourPlayerEnergyList = new List<TourPlayerEnergy>();
        tourPlayerEnergyListData.tourPlayerEnergyList = tourPlayerEnergyList.ToArray();
        tourPlayerEnergyListData.Save(tourPlayerEnergyXmlPath);
    }
}
