/*
 * Drives the squad screen before a match. The static currentTeamPlayersList holds the user's squad
 * followed by the substitutes, and entry i is drawn onto row i of currentSquadPlayersList with a
 * type icon, name, batting and bowling meters and, in tournaments, an energy badge. Toggles on the
 * rows pick two players; SwapBut swaps them in the list and reloads the scene, and the static list
 * and selection count carry over that reload. OkBut, UpgradeBut, CustomizeBut and
 * AuctionPlayersBuyBut first save eleven own players plus eleven opponents through SquadManager.
 * OkBut also sets the target score and, in tournaments, charges energy before loading the match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SquadSelectionUI : MonoBehaviour
{
    /// <summary>
    /// Builds one Toggle per row in the same order as currentSquadPlayersList, so a toggle index, a
    /// row index and a position in currentTeamPlayersList all refer to the same player.
    /// </summary>
    private void Awake()
    {
        this.targetScoreScript = UnityEngine.Object.FindObjectOfType<TargetScore>();
        this.sm = UnityEngine.Object.FindObjectOfType<SquadManager>();
        this.lastSelectIndex = 0;
        this.firstSelectIndex = 0;
        this.MeterPosIntialValueDeclartion();
        this.colorAttri = UnityEngine.Object.FindObjectOfType<ColorAttribute>();
        this.totalPlayerToggle = new Toggle[this.currentSquadPlayersList.Length];
        for (int i = 0; i < this.currentSquadPlayersList.Length; i++)
        {
            this.totalPlayerToggle[i] = this.currentSquadPlayersList[i].GetComponent<Toggle>(); 
        }
    }

    public void MeterPosIntialValueDeclartion()
    {
        // These are the start offsets of the batting and bowling meter bars; UpdatePlayerOrder
        // puts each bar here before shifting it by half its computed width.
        this.initPosBatMeter = new Vector2(99.5f, 6.5f);
        this.initPosBowlMeter = new Vector2(99.5f, -4.5f);
    }

    /// <summary>
    /// Runs after Awake, so sm and colorAttri are already found when the team name and colors are
    /// applied.
    /// </summary>
    private void Start()
    {
        this.teamNameTxt.text = FriendlyUI.teamList[this.sm.currentTeamIndex];
        this.SetUIColor();
    }

    private void Update()
    {
        // In Unity the Android back button also reports as Escape, so both leave the screen
        // through BackBut.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.BackBut();
        }
    }

    /// <summary>
    /// Restores the meter start positions and redraws every row from the current list order.
    /// </summary>
    private void MeterValueUpdate()
    {
        this.initPosBatMeter = new Vector2(99.5f, 6.5f);
        this.initPosBowlMeter = new Vector2(99.5f, -4.5f);
        this.UpdatePlayerOrder();
    }

    public void OkBut()
    {
        this.SaveData();
        // The target comes from TargetScore using SquadManager's divider, minimum and maximum;
        // SaveData runs first, so the chosen XI is stored before any scene load.
        SquadManager.targetScore = this.targetScoreScript.GetTargetScore(this.sm.dividerTarget, this.sm.minTarget, this.sm.maxTarget);
        if (CardManager.usedBowlingCard)
        {
            // When a bowling card is in use, the score is passed through PercentToValue with 100
            // minus the card's reduction percent.
            SquadManager.targetScore = (int)MathExtension.PercentToValue(100f - CardManager.bowCardReductionPercent, SquadManager.targetScore);
            Debug.Log(SquadManager.targetScore);
        }
        // Friendly format 5 halves the score with integer division, so 151 becomes 75. Format 20
        // doubles it, and any other format leaves it unchanged.
        if (GameMode_UI.gameMode == (int)GameType.FriendlyMatch)
        {
            if (PlayerPrefs.GetFloat("FriendlyMatchFormat") == 5f)
            {
                SquadManager.targetScore /= 2;
            }
            else if (PlayerPrefs.GetFloat("FriendlyMatchFormat") == 20f)
            {
                SquadManager.targetScore *= 2;
            }
            SceneLoad.LoadMethod("FriendlyMatchSchedule", this);
        }
        // In a tournament only format 20 doubles the score. The league match counter is raised and
        // the final score is stored under TTargetScore, and then energy is charged and the game
        // scene loads.
        if (GameMode_UI.gameMode == (int)GameType.Tournament)
        {
            GameManager.matchStart = 1;
            UpgradeUI.presentsCardCount = 0;
            UpgradeUI.presentCardHoldIndex = new int[2];
            this.sm.LoadTourEnergyXml();
            if (PlayerPrefs.GetFloat("TournamentMatchFormat") == 20f)
            {
                SquadManager.targetScore *= 2;
            }
            PlayerPrefs.SetInt("TournamentLeagueMatchCount", PlayerPrefs.GetInt("TournamentLeagueMatchCount") + 1);
            PlayerPrefs.SetInt("TTargetScore", SquadManager.targetScore); 
            this.TourMatchFixEnergyReduction();
            SceneLoad.LoadMethod("GameScene", this);
        }
    }

    public void BackBut()
    {
        // In a friendly, the squad file at sm.squadXmlPath is deleted before going back to team
        // selection; a tournament keeps it.
        if (GameMode_UI.gameMode == (int)GameType.FriendlyMatch)
        {
            if (File.Exists(this.sm.squadXmlPath))
            {
                File.Delete(this.sm.squadXmlPath);
            }
            SceneLoad.LoadMethod("FriendlyTeamSelect", this);
        }
        if (GameMode_UI.gameMode == (int)GameType.Tournament)
        {
            SceneLoad.LoadMethod("TournamentMatchSchedule", this);
        }
    }

    /// <summary>
    /// Load is an instance method, so an empty TourPlayerEnergyListData is created when none
    /// exists, and the object Load returns replaces sm's data.
    /// </summary>
    public void LoadTourEnergyXml()
    {
        if (this.sm.tourEnergyListData == null)
        {
            this.sm.tourEnergyListData = new TourPlayerEnergyListData();
        }
        this.sm.tourEnergyListData = this.sm.tourEnergyListData.Load(SquadManager.tourEnergyXmlPath);
    }

    /// <summary>
    /// Reloads the energy data, then adds one point of energy drop, capped at 5, to every entry of
    /// currentTeamPlayersList except the last five, and saves the file. With 16 entries, indices 0
    /// to 10 are charged. A player already at drop 5 stays at 5, and a player with no energy record
    /// is skipped.
    /// </summary>
    public void TourMatchFixEnergyReduction()
    {
        this.LoadTourEnergyXml();
        for (int i = 0; i < SquadSelectionUI.currentTeamPlayersList.Count - 5; i++)
        {
            for (int j = 0; j < this.sm.tourEnergyListData.tourPlayerEnergyList.Length; j++)
            {
                if (SquadSelectionUI.currentTeamPlayersList[i].id == this.sm.tourEnergyListData.tourPlayerEnergyList[j].id)
                {
                    if (this.sm.tourEnergyListData.tourPlayerEnergyList[j].energyDrop < 5)
                    {
                        this.sm.tourEnergyListData.tourPlayerEnergyList[j].energyDrop++;
                    }
                    // Only the first record with a matching id is changed.
                    break;
                }
            }
        }
        this.sm.tourEnergyListData.Save(SquadManager.tourEnergyXmlPath);
    }

    public void UpgradeBut()
    {
        this.SaveData();
        SceneLoad.LoadMethod("Upgrade", this);
    }

    public void CustomizeBut()
    {
        this.SaveData();
        SceneLoad.LoadMethod("Customize", this);
    }

    public void AuctionPlayersBuyBut()
    {
        this.SaveData();
        SceneLoad.LoadMethod("PlayerPurchase", this);
    }

    /// <summary>
    /// Creates the shared list only when it is null; an existing list keeps its entries.
    /// </summary>
    public void CreateSquadList()
    {
        // If the static list is not initialized, create a new one
        if (SquadSelectionUI.currentTeamPlayersList == null)
        {
            // Create a new list and assign it to the static variable
            SquadSelectionUI.currentTeamPlayersList = new List<Player>();
        }
    }

    /// <summary>
    /// Appends the selected squad and then the substitutes to whatever the shared list already
    /// holds. It then syncs the tournament energy data and draws the rows.
    /// </summary>
    public void SetCurrentSquadData()
    {
        this.MeterPosIntialValueDeclartion();
        this.CreateSquadList();
        for (int i = 0; i < SquadManager.currentSelecetedTeamSquad.Count; i++)
        {
            SquadSelectionUI.currentTeamPlayersList.Add(SquadManager.currentSelecetedTeamSquad[i]);
        }
        for (int j = 0; j < SquadManager.currentSelecetedTeamSubstitute.Count; j++)
        {
            SquadSelectionUI.currentTeamPlayersList.Add(SquadManager.currentSelecetedTeamSubstitute[j]);
        }
        this.LoadAndCheckTourEnergyData();
        this.UpdatePlayerOrder();
        
    }

    /// <summary>
    /// Acts only in a tournament. It loads the energy file, then either adds the squad's players to
    /// the existing records or creates the initial records when there are none. It reloads
    /// afterwards, so later energy lookups read the file as it stands after that call.
    /// </summary>
    private void LoadAndCheckTourEnergyData()
    {
        this.sm = UnityEngine.Object.FindObjectOfType<SquadManager>();
        if (GameMode_UI.gameMode == (int)GameType.Tournament)
        {
            this.sm.LoadTourEnergyXml();
            if (this.sm.tourEnergyListData.tourPlayerEnergyList.Length != 0)
            {
                this.sm.TournamentEnergyAddSquadPlayerstoXml();
            }
            else
            {
                this.sm.TournamentEnergyIntitalPlayerAdd();
            }
            this.sm.LoadTourEnergyXml();
        }
    }

    /// <summary>
    /// Rebuilds the list from a saved squad. Every saved entry except the last eleven is looked up
    /// in playersList by id minus one, so ids are 1-based positions: id 7 reads playersList[6]. The
    /// substitutes are appended after them.
    /// </summary>
    public void SetAlreadyCreatedSqauadData()
    {
        this.MeterPosIntialValueDeclartion();
        this.CreateSquadList();
        // Fetches sm here because this can run before Awake has assigned it.
        this.sm = UnityEngine.Object.FindObjectOfType<SquadManager>();
        for (int i = 0; i < this.sm.squadListData.squadPlayersList.Length - 11; i++)
        {
            SquadSelectionUI.currentTeamPlayersList.Add(this.sm.playersListData.playersList[this.sm.squadListData.squadPlayersList[i].id - 1]);
        }
        for (int i = 0; i < SquadManager.currentSelecetedTeamSubstitute.Count; i++)
        {
            SquadSelectionUI.currentTeamPlayersList.Add(SquadManager.currentSelecetedTeamSubstitute[i]);
        }
        this.LoadAndCheckTourEnergyData();
        this.UpdatePlayerOrder();
        
    }

    /// <summary>
    /// Called when the toggle at index changes. Turning a toggle on recounts the active ones: the
    /// first becomes firstSelectIndex and the second lastSelectIndex. A third restarts the
    /// selection by switching every other toggle off, leaving this one as the new first. Turning a
    /// toggle off restores the team color and lowers the count.
    /// </summary>
    public void CheckTogglePressed(int index)
    {
        if (this.totalPlayerToggle[index].isOn)
        {
            this.CheckTotalPlayerToggleActive();
            if (SquadSelectionUI.activeToggleCount == 1)
            {
                this.firstSelectIndex = index;
            }
            else if (SquadSelectionUI.activeToggleCount == 2)
            {
                this.lastSelectIndex = index;
            }
            if (this.resetToggle)
            {
                for (int i = 0; i < this.totalPlayerToggle.Length; i++)
                {
                    if (this.totalPlayerToggle[i].isOn && i != index)
                    {
                        this.totalPlayerToggle[i].isOn = false;
                        this.totalPlayerToggle[i].image.color = SquadSelectionUI.squadNormalColor;
                        this.resetToggle = false;
                    }
                }
            }
            if (this.totalPlayerToggle[index].isOn)
            {
                this.totalPlayerToggle[index].image.color = Color.white;
                // Child 1 of a row is the name text, turned black so it reads on the white
                // highlight.
                this.totalPlayerToggle[index].transform.GetChild(1).GetComponent<Text>().color = Color.black;
            }
            EventSystem.current.SetSelectedGameObject(null);
            return;
        }
        this.totalPlayerToggle[index].image.color = SquadSelectionUI.squadNormalColor;
        this.totalPlayerToggle[index].transform.GetChild(1).GetComponent<Text>().color = Color.white;
        EventSystem.current.SetSelectedGameObject(null);
        SquadSelectionUI.activeToggleCount--;
    }

    /// <summary>
    /// Counts the toggles that are on. Reaching three sets resetToggle and drops the count to 1,
    /// because the caller then leaves only the newest toggle selected.
    /// </summary>
    private void CheckTotalPlayerToggleActive()
    {
        SquadSelectionUI.activeToggleCount = 0;
        for (int i = 0; i < this.totalPlayerToggle.Length; i++)
        {
            if (this.totalPlayerToggle[i].isOn)
            {
                SquadSelectionUI.activeToggleCount++;
            }
        }
        if (SquadSelectionUI.activeToggleCount == 3)
        {
            this.resetToggle = true;
            SquadSelectionUI.activeToggleCount = 1;
        }
    }

    /// <summary>
    /// Redraws each row i from currentTeamPlayersList[i], so the list must hold at least as many
    /// players as there are rows. Row children are read by index: 0 is the type icon, 1 the name, 4
    /// the batting meter, 5 the bowling meter and 6 the energy badge. Other children are left
    /// alone.
    /// </summary>
    public void UpdatePlayerOrder()
    {
        this.sm = UnityEngine.Object.FindObjectOfType<SquadManager>();
        for (int i = 0; i < this.currentSquadPlayersList.Length; i++)
        {
            RectTransform meterImg;
            int batStr;
            int batBowlVal;
            // Get Energy Value
            int energy = (GameMode_UI.gameMode == (int)GameType.Tournament) ? this.GetTournamentEnergyForPlayer(SquadSelectionUI.currentTeamPlayersList[i].id) : 0;
            // children traversal loop
            for (int j = 0; j < this.currentSquadPlayersList[i].transform.childCount; j++)
            {
                switch (j)
                {
                    case 0:
                        this.currentSquadPlayersList[i].transform.GetChild(j).GetComponent<Image>().sprite = this.playerTypeSprites[this.GetPlayerTypeIndex(SquadSelectionUI.currentTeamPlayersList[i].playerType)];
                        break;
                    case 1:
                        this.currentSquadPlayersList[i].transform.GetChild(j).GetComponent<Text>().text = SquadSelectionUI.currentTeamPlayersList[i].playerName;
                        break;
                    case 4:
                        meterImg = this.currentSquadPlayersList[i].transform.GetChild(j).GetComponent<RectTransform>();
                        meterImg.localPosition = this.initPosBatMeter; // value = 99.5f, 6.5f
                        // Batting strength drops by energyReductionVal for each energy point and
                        // is raised to minumPower if it falls to or below it. Example: strength
                        // 80, energy 2 and reduction 5 give 70.
                        batStr = SquadSelectionUI.currentTeamPlayersList[i].battingStrength - (energy * this.sm.energyReductionVal);
                        int batVal = (batStr <= this.sm.minumPower) ? this.sm.minumPower : batStr;
                        // Strength from 30 to 100 maps to a width from 0 to 70, and Mathf.Lerp
                        // clamps the fraction. A value of 70 gives 40/70 of 70, a width of 40; any
                        // value at or below 30 gives 0.
                        float meterWidth = Mathf.Lerp(0f, 70f, (batVal - 30) / 70.0f);
                        // Moves the bar right by half its width, so that with a centred pivot its
                        // left edge stays at the start x as it grows.
                        meterImg.localPosition += new Vector3(meterWidth / 2, 0);
                        meterImg.sizeDelta = new Vector2(meterWidth, meterImg.sizeDelta.y);
                        // Hue runs from 0 (red) at zero width to about 0.334 (green) at full
                        // width. A width of 35 gives a hue of about 0.167, a yellow.
                        meterImg.gameObject.GetComponent<Image>().color = Color.HSVToRGB(Mathf.Lerp(0f, 0.33426183f, meterWidth / 70.0f), 1.0f, 1.0f);
                        break;
                    case 5:
                        meterImg = this.currentSquadPlayersList[i].transform.GetChild(j).GetComponent<RectTransform>();
                        meterImg.localPosition = this.initPosBowlMeter; // values : 99.5f, -4.5f
                        batStr = SquadSelectionUI.currentTeamPlayersList[i].battingStrength - (energy * this.sm.energyReductionVal);
                        batBowlVal = (batStr <= this.sm.minumPower) ? this.sm.minumPower : batStr;
                        // The bowling bar uses bowlingStrength unchanged by energy, on the same 30
                        // to 100 into 0 to 70 scale and the same color ramp as batting.
                        meterWidth = Mathf.Lerp(0f, 70f, (SquadSelectionUI.currentTeamPlayersList[i].bowlingStrength - 30) / 70.0f);
                        meterImg.localPosition += new Vector3(meterWidth / 2, 0);
                        meterImg.sizeDelta = new Vector2(meterWidth, meterImg.sizeDelta.y);
                        meterImg.gameObject.GetComponent<Image>().color = Color.HSVToRGB(Mathf.Lerp(0f, 0.33426183f, meterWidth / 70.0f), 1.0f, 1.0f);
                        break;
                    // The energy badge is hidden in friendlies, and in tournaments when the drop
                    // is 0. Otherwise its child text shows the drop as a negative, such as "-2".
                    case 6:
                        if (GameMode_UI.gameMode == (int)GameType.FriendlyMatch)
                        {
                            this.currentSquadPlayersList[i].transform.GetChild(j).gameObject.SetActive(false);
                        }
                        else
                        {
                            this.currentSquadPlayersList[i].transform.GetChild(j).gameObject.SetActive(true);
                            this.currentSquadPlayersList[i].transform.GetChild(j).GetChild(0).GetComponent<Text>().text = "-" + energy.ToString();
                            if(energy == 0)
                            {
                                this.currentSquadPlayersList[i].transform.GetChild(j).gameObject.SetActive(false);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the energyDrop of the first record whose id matches, or 0 when the player has no
    /// record.
    /// </summary>
    private int GetTournamentEnergyForPlayer(int playerId)
    {
        int energyVal = 0;
        for (int l = 0; l < this.sm.tourEnergyListData.tourPlayerEnergyList.Length; l++)
        {
            if (this.sm.tourEnergyListData.tourPlayerEnergyList[l].id == playerId)
            {
                energyVal = this.sm.tourEnergyListData.tourPlayerEnergyList[l].energyDrop;
                break;
            }
        }
        return energyVal;
    }

    /// <summary>
    /// Returns the position of playerType in playerTypeString using a case-sensitive match. An
    /// unknown type falls back to 0, the first sprite.
    /// </summary>
    private int GetPlayerTypeIndex(string playerType)
    {
        int index = 0;
        for (int i = 0; i < this.playerTypeString.Length; i++)
        {
            if (playerType.Equals(this.playerTypeString[i]))
            {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Does nothing unless exactly two toggles are on. Each Insert then RemoveAt pair writes one
    /// player into the other's slot without changing the count. For [A,B,C] with first 0 and last
    /// 2: insert C at 0 and remove index 1 to get [C,B,C], then insert A at 2 and remove index 3 to
    /// get [C,B,A]. All toggles are then cleared and the scene reloads with the static order kept.
    /// </summary>
    public void SwapBut()
    {
        if (SquadSelectionUI.activeToggleCount != 2)
        {
            return;
        }
        Player firstPlayer = SquadSelectionUI.currentTeamPlayersList[this.firstSelectIndex];
        Player lastPlayer = SquadSelectionUI.currentTeamPlayersList[this.lastSelectIndex];
        SquadSelectionUI.currentTeamPlayersList.Insert(this.firstSelectIndex, lastPlayer);
        SquadSelectionUI.currentTeamPlayersList.RemoveAt(this.firstSelectIndex + 1);
        SquadSelectionUI.currentTeamPlayersList.Insert(this.lastSelectIndex, firstPlayer);
        SquadSelectionUI.currentTeamPlayersList.RemoveAt(this.lastSelectIndex + 1);
        this.MeterValueUpdate();
        for (int i = 0; i < this.totalPlayerToggle.Length; i++)
        {
            if (this.totalPlayerToggle[i].isOn)
            {
                this.totalPlayerToggle[i].isOn = false;
                this.totalPlayerToggle[i].image.color = SquadSelectionUI.squadNormalColor;
                SquadSelectionUI.activeToggleCount = 0;
            }
        }
        SceneLoad.LoadMethod("SquadSelection", this);
    }

    /// <summary>
    /// The team index picks an entry in uiTeamColor, which is an index into uIColor. The result
    /// goes into the static squadNormalColor, which the toggle handlers use to repaint unselected
    /// rows.
    /// </summary>
    public void SetUIColor()
    {
        SquadSelectionUI.squadNormalColor = this.colorAttri.uIColor[this.colorAttri.uiTeamColor[this.sm.currentTeamIndex]];
        for (int i = 0; i < this.currentSquadPlayersList.Length; i++)
        {
            this.currentSquadPlayersList[i].GetComponent<Image>().color = SquadSelectionUI.squadNormalColor;
        }
        for (int i = 0; i < this.UIBackgroundImgs.Length; i++)
        {
            this.UIBackgroundImgs[i].color = SquadSelectionUI.squadNormalColor;
        }
    }

    /// <summary>
    /// Builds 22 players: the first eleven of the shared list, then the first eleven of
    /// SquadManager.oppTeamSquad. Both must hold at least eleven.
    /// </summary>
    private void MatchSquadData()
    {
        this.matchFullSquad = new List<Player>();
        this.totalPlayerInTeam = 11;
        for (int i = 0; i < this.totalPlayerInTeam; i++)
        {
            this.matchFullSquad.Add(SquadSelectionUI.currentTeamPlayersList[i]);
        }
        for (int i = 0; i < this.totalPlayerInTeam; i++)
        {
            this.matchFullSquad.Add(SquadManager.oppTeamSquad[i]);
        }
    }

    private void SaveData()
    {
        this.MatchSquadData();
        this.sm.Save(this.matchFullSquad);
    }

    /// <summary>
    /// Shows or hides the swap, substitute, upgrade, auction and note elements together. When
    /// hiding, the playing XI panel is anchored to the centre and its header to the top centre,
    /// with x set to 0 and y kept. Showing them again does not restore the anchors.
    /// </summary>
    public void SwapFunctionUI(bool status)
    {
        this.swapBut.SetActive(status);
        this.subsituteUI.SetActive(status);
        this.subtitudeHeader.SetActive(status);
        this.upgradeObj.SetActive(status);
        this.auctionObj.SetActive(status);
        this.noteObj.SetActive(status);
        if (!status)
        {
            this.playerXI.gameObject.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            this.playerXI.gameObject.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            this.playerXI.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, this.playerXI.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
            this.playerXIHeader.gameObject.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1);
            this.playerXIHeader.gameObject.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1);
            this.playerXIHeader.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, this.playerXIHeader.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
        }
    }

    public Sprite[] playerTypeSprites;

    /// <summary>
    /// Holds one row object per displayed player; the child order of each row must match the
    /// indices UpdatePlayerOrder reads.
    /// </summary>
    public GameObject[] currentSquadPlayersList;

    public Text teamNameTxt;

    public Image[] UIBackgroundImgs;

    private Toggle[] totalPlayerToggle;

    public static Color squadNormalColor;

    private SquadManager sm;

    private string[] playerTypeString = new string[]
    {
        "Batsman",
        "Bowler",
        "AllRounder"
    };

    /// <summary>
    /// Static, so the selection count outlives a scene reload and is shared by every instance.
    /// </summary>
    private static int activeToggleCount;

    private bool resetToggle;

    private int firstSelectIndex = 0;

    private int lastSelectIndex = 0;

    /// <summary>
    /// Static player order shared across scene loads: own squad first, substitutes after. Its order
    /// is the row order on screen.
    /// </summary>
    public static List<Player> currentTeamPlayersList;

    private List<Player> matchFullSquad;

    private int totalPlayerInTeam;

    private TargetScore targetScoreScript;

    public GameObject swapBut;

    public GameObject subsituteUI;

    private ColorAttribute colorAttri;

    /// <summary>
    /// Declared as Vector3, so the Vector2 values assigned to it get z = 0.
    /// </summary>
    public Vector3 initPosBatMeter;

    public Vector3 initPosBowlMeter;

    public GameObject subtitudeHeader;

    public GameObject upgradeObj;

    public GameObject auctionObj;

    public GameObject noteObj;

    public GameObject playerXI;

    public GameObject playerXIHeader;
}
