/*
 * Runs the friendly-match setup screen. The player steps through team logos for their own slot and
 * the opponent's slot, picks an over count with three toggles, and either buys a locked team or
 * confirms and moves on to squad selection. Logo indices double as team identities, and indices 10
 * and 11 are gated by the IndiaXl and WorldXl PlayerPrefs flags. CheckEligibleTeams recomputes the
 * lock overlays and the OK button after every team change or purchase. Selections live in static
 * fields, and OkBut copies them into the public friendly_ statics and saves the format before
 * loading the next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendlyUI : MonoBehaviour
{
    /// <summary>
    /// Confirm button; CheckEligibleTeams hides it whenever a selected gated team is still locked,
    /// so a locked team cannot be carried into squad selection.
    /// </summary>
    public GameObject okBut;
    /// <summary>
    /// Per-slot arrays (lockImgs, bothTeams, unlockTeamButs): element 0 is the player's slot and
    /// element 1 the opponent's, matching the isMyTeam/index arguments of the button handlers.
    /// </summary>
    public GameObject[] lockImgs;
    public Text currentStatiumTxt;
    /// <summary>
    /// Twelve names; positions 10 and 11 are the indices whose use CheckEligibleTeams ties to the
    /// IndiaXl and WorldXl unlock flags.
    /// </summary>
    static public string[] teamList = { "Chennai Super Giants", "Delhi Kings", "Gujarat Warriors",
                                        "Kolkata tigers", "Powerful Punjab", "Mumbai Nations", "Royal King Bangalore", "Pune Knights",
                                          "Rajasthan Rockers", "Rising Hyderabad", "Super India", "World Legends"};

    private Sprite[] teamImagesLogo;
    /// <summary>
    /// Static, so the chosen indices persist when this scene is left and reloaded; both start at 0
    /// on first load, which InitialCheckSameIndex separates.
    /// </summary>
    static private int teamSelectIndex;
    static private int oppTeamSelectIndex;
    public GameObject[] bothTeams;
    public Toggle overs5;
    public Toggle overs10;
    public Toggle overs20;
    private Image[] teamsImages;
    /// <summary>
    /// Published selection, filled by OkBut; static so it outlives this scene's objects.
    /// </summary>
    static public int friendly_PlayerTeamIndex;
    static public int friendly_OppTeamIndex;
    static public float friendly_MatchFormat;
    static public int friendly_StadiumIndex;
    public GameObject[] unlockTeamButs;
    /// <summary>
    /// Price of one gated team, set in Awake.
    /// </summary>
    private int teamBuyCash;
    public GameObject noCashUI;
    public Text remainCashTxt;
    public GameObject[] allButs;

    private void Awake()
    {
        teamBuyCash = 100000;
        // A throwaway object is moved into the DontDestroyOnLoad scene only to reach that scene's
        // root objects, so persistent BGM and Tutorial objects can be re-enabled; the helper
        // itself is destroyed in the same loop.
        GameObject tempObj = new GameObject();
        tempObj.name = "Temp";
        DontDestroyOnLoad(tempObj);
        GameObject[] objs = tempObj.scene.GetRootGameObjects();
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i].name.Equals("BGM"))
            {
                objs[i].SetActive(true);
            }
            else if (objs[i].name.Equals("Tutorial"))
            {
                objs[i].SetActive(true);
            }
            else if (objs[i].name.Equals("Temp"))
            {
                Destroy(objs[i]);
            }
        }
        // Logos must be loaded before InitialCheckSameIndex and the eligibility checks, which use
        // their count and the image cache.
        LoadTeamLogos();
        teamsImages = new Image[bothTeams.Length];
        for (int i = 0; i < bothTeams.Length; i++)
        {
            teamsImages[i] = bothTeams[i].GetComponent<Image>();
        }
        // Indices are separated first so the eligibility checks and the displayed logos never
        // start with both slots on the same team.
        InitialCheckSameIndex();
        CheckEligibleTeams(0);
        CheckEligibleTeams(1);
        teamsImages[0].sprite = teamImagesLogo[teamSelectIndex];
        teamsImages[0].gameObject.GetComponent<RectTransform>().sizeDelta = MathExtension. SetSize(teamImagesLogo[teamSelectIndex]);
        teamsImages[1].sprite = teamImagesLogo[oppTeamSelectIndex];
        teamsImages[1].gameObject.GetComponent<RectTransform>().sizeDelta = MathExtension.SetSize(teamImagesLogo[oppTeamSelectIndex]);
        // PlayerPrefs.GetFloat returns 0 when the key has never been saved, which falls into the
        // switch default and selects 5 overs.
        SetMatchFormatActiveToggle(PlayerPrefs.GetFloat("FriendlyMatchFormat"));
    }

    void Start()
    {
        // An unset CurrentStadium reads as 0, the first venue.
        currentStatiumTxt.text = StadiumUI.venueList[PlayerPrefs.GetInt("CurrentStadium")];
    }


    void Update()
    {
        // Escape also reports the Android back button, so hardware back returns to the mode menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackBut();
        }
    }

    private void InitialCheckSameIndex()
    {
        // Example: both indices at 0 on first load moves the opponent to 1 before LoopNext is
        // applied with the logo count.
        if (teamSelectIndex == oppTeamSelectIndex)
        {
            oppTeamSelectIndex += 1;
            oppTeamSelectIndex = MathExtension.LoopNext(oppTeamSelectIndex, teamImagesLogo.Length);
        }
    }

    public void BackBut()
    {
        SceneLoad.LoadMethod("GameMode", this);
    }

    public void OkBut()
    {
        // The toggles are read again here so the stored format matches what is on screen at the
        // moment of confirmation.
        GetMatchFormatActiveToggle();
        SetFriendlyMatchSelectionData();
        PlayerPrefs.SetFloat("FriendlyMatchFormat", friendly_MatchFormat);
        SceneLoad.LoadMethod("SquadSelection", this);
    }

    public void StatiumBut()
    {
        SceneLoad.LoadMethod("Stadium", this);
    }
    public void PlayBut()
    {
        SceneLoad.LoadMethod("GameScene", this);
    }
    /// <summary>
    /// isMyTeam selects the slot: 0 steps the player's team, anything else steps the opponent's. It
    /// moves back one logo and skips over the other slot's team, so the two slots never show the
    /// same team; for example, player on 5 with opponent on 4 lands on 3.
    /// </summary>
    public void PrevBut(int isMyTeam)
    {
        int teamIndex;
        int oppIndex;
        if (isMyTeam == 0)
        {
            // Changing the player's own team discards any squad built for the previous team.
            SquadSelectionUI.currentTeamPlayersList = new System.Collections.Generic.List<Player>();
            teamIndex = teamSelectIndex;
            oppIndex = oppTeamSelectIndex;
        }
        else
        {
            teamIndex = oppTeamSelectIndex;
            oppIndex = teamSelectIndex;
        }
        teamIndex -= 1;
        teamIndex = MathExtension.LoopPrev(teamIndex, teamImagesLogo.Length);
        // A single extra step is enough because only one other index is occupied.
        if (teamIndex == oppIndex)
        {
            teamIndex -= 1;
            teamIndex = MathExtension.LoopPrev(teamIndex, teamImagesLogo.Length);
        }
        teamsImages[isMyTeam].sprite = teamImagesLogo[teamIndex];
        teamsImages[isMyTeam].gameObject.GetComponent<RectTransform>().sizeDelta = MathExtension.SetSize(teamImagesLogo[teamIndex]);

        if (isMyTeam == 0)
        {
            teamSelectIndex = teamIndex;
        }
        else
        {
            oppTeamSelectIndex = teamIndex;
        }
        // Rechecked only for the slot that moved; CheckEligibleTeams still updates the other
        // slot's lock when the pairing requires it.
        CheckEligibleTeams(isMyTeam);
    }
    /// <summary>
    /// Mirror of PrevBut stepping forward with LoopNext; with the player on 3 and the opponent on
    /// 4, Next on the player's slot lands on 5.
    /// </summary>
    public void NextBut(int isMyTeam)
    {
        int teamIndex;
        int oppIndex;
        if (isMyTeam == 0)
        {
            SquadSelectionUI.currentTeamPlayersList = new System.Collections.Generic.List<Player>();
            teamIndex = teamSelectIndex;
            oppIndex = oppTeamSelectIndex;
        }
        else
        {
            teamIndex = oppTeamSelectIndex;
            oppIndex = teamSelectIndex;
        }
        teamIndex += 1;
        teamIndex = MathExtension.LoopNext(teamIndex, teamImagesLogo.Length);
        if (teamIndex == oppIndex)
        {
            teamIndex += 1;
            teamIndex = MathExtension.LoopNext(teamIndex, teamImagesLogo.Length);
        }
        teamsImages[isMyTeam].sprite = teamImagesLogo[teamIndex];
        teamsImages[isMyTeam].gameObject.GetComponent<RectTransform>().sizeDelta = MathExtension.SetSize(teamImagesLogo[teamIndex]);

        if (isMyTeam == 0)
        {
            teamSelectIndex = teamIndex;
        }
        else
        {
            oppTeamSelectIndex = teamIndex;
        }
        CheckEligibleTeams(isMyTeam);
    }

    private void LoadTeamLogos()
    {
        // Logo order is whatever Resources.LoadAll returns for the folder, and each sprite's
        // position is the team index used everywhere else, including the gated 10 and 11.
        object[] loadedIcons = Resources.LoadAll("Textures/TeamLogo", typeof(Sprite));
        teamImagesLogo = new Sprite[loadedIcons.Length];
        for (int i = 0; i < loadedIcons.Length; i++)
        {
            teamImagesLogo[i] = (Sprite)loadedIcons[i];
        }
    }

    /// <summary>
    /// Takes the first toggle that is on, checked in the order 5, 10, 20; if none is on,
    /// friendly_MatchFormat keeps its previous value.
    /// </summary>
    private void GetMatchFormatActiveToggle()
    {
        if (overs5.isOn.Equals(true))
        {
            friendly_MatchFormat = 5;
        }
        else if (overs10.isOn.Equals(true))
        {
            friendly_MatchFormat = 10;
        }
        else if (overs20.isOn.Equals(true))
        {
            friendly_MatchFormat = 20;
        }

    }

    /// <summary>
    /// Rereads the toggles after a change. When the change left none on, it switches the previously
    /// stored format back on, so one format always stays selected.
    /// </summary>
    public void OverChange()
    {
        GetMatchFormatActiveToggle();
        if (overs5.isOn.Equals(false) && overs10.isOn.Equals(false) && overs20.isOn.Equals(false))
        {
            SetMatchFormatActiveToggle(friendly_MatchFormat);
        }
    }

    public void SetMatchFormatActiveToggle(float overType)
    {
        // The float is truncated to int, so only 5, 10 and 20 match; any other value, including 0,
        // turns on the 5-over toggle.
        switch ((int)overType)
        {
             case 5:
                 overs5.isOn = true;
                 overs10.isOn = false;
                 overs20.isOn = false;
                break;
             case 10:
                 overs10.isOn = true;
                 overs5.isOn = false;
                 overs20.isOn = false;
                break;
             case 20:
                 overs20.isOn = true;
                 overs5.isOn = false;
                 overs10.isOn = false;
                break;

             default:
                 overs5.isOn = true;
                 overs10.isOn = false;
                 overs20.isOn = false;
                break;
        }
        // Reading the toggles back keeps friendly_MatchFormat equal to the format actually shown;
        // for example, an input of 0 becomes 5.
        GetMatchFormatActiveToggle();
    }

    private void SetFriendlyMatchSelectionData()
    {
        friendly_PlayerTeamIndex = teamSelectIndex;
        friendly_OppTeamIndex = oppTeamSelectIndex;
        // The stadium is read from the saved CurrentStadium preference, not from any state on this
        // screen.
        friendly_StadiumIndex =  PlayerPrefs.GetInt("CurrentStadium");
    }
    /// <summary>
    /// Recomputes locks for slot index (0 player, 1 opponent) from that slot's team, the other
    /// slot's team and the IndiaXl/WorldXl flags, and shows okBut only when every selected gated
    /// team is unlocked. oppdisableCountIndex is the other slot's number, used to lock or unlock
    /// its logo. Team indices above 11 match none of the branches and leave the UI unchanged.
    /// </summary>
    private void CheckEligibleTeams(int index)
    {
        int teamIndex=0;
        int oppIndex=0;
        int oppdisableCountIndex = 0;
        if (index == 0)
        {
            teamIndex = teamSelectIndex;
            oppIndex = oppTeamSelectIndex;
            oppdisableCountIndex = 1;
        }
        else
        {
            teamIndex = oppTeamSelectIndex;
            oppIndex = teamSelectIndex;
            oppdisableCountIndex = 0;
        }
        //Team Active
        if (teamIndex < 10)
        {
            // A free team against team 10 or 11: the outcome depends only on the other slot's
            // unlock flag, and any lock is placed on the other slot.
            if (oppIndex == 10)
            {
                if (PlayerPrefs.GetInt("IndiaXl") == 1)
                {
                    okBut.SetActive(true);
                    teamsImages[oppdisableCountIndex].color = Color.white;
                    lockImgs[oppdisableCountIndex].SetActive(false);
                    unlockTeamButs[oppdisableCountIndex].SetActive(false);
                }
                else
                {
                    okBut.SetActive(false);
                    EnableLock(oppdisableCountIndex);
                }
            }
            else if (oppIndex == 11)
            {
                if (PlayerPrefs.GetInt("WorldXl") == 1)
                {
                    okBut.SetActive(true);
                    teamsImages[oppdisableCountIndex].color = Color.white;
                    lockImgs[oppdisableCountIndex].SetActive(false);
                    unlockTeamButs[oppdisableCountIndex].SetActive(false);
                    TeamActiveStatus();
                }
                else
                {
                    okBut.SetActive(false);
                    EnableLock(oppdisableCountIndex);
                }
            }
            else
            {
                // Both teams are free; only this slot's visuals are reset here.
                okBut.SetActive(true);
                teamsImages[index].color = Color.white;
                lockImgs[index].SetActive(false);
                unlockTeamButs[index].SetActive(false);
            }
            // A free team is never locked, so this slot is cleared whichever branch ran.
            teamsImages[index].color = Color.white;
            lockImgs[index].SetActive(false);
            unlockTeamButs[index].SetActive(false);
            return;
        }

        //India XL
        if (teamIndex == 10)
        {
            if (PlayerPrefs.GetInt("IndiaXl") == 1)
            {
                // With India unlocked, any free team in the other slot clears both slots.
                if (oppIndex < 10)
                {
                    okBut.SetActive(true);
                    TeamActiveStatus();
                }
                else if (oppIndex == 10)
                {
                    if (PlayerPrefs.GetInt("IndiaXl") == 1)
                    {
                        okBut.SetActive(true);
                        TeamActiveStatus();
                    }
                    else
                    {
                        okBut.SetActive(false);
                        EnableLock(0);
                    }
                }
                else if (oppIndex == 11)
                {
                    // Against 11, the WorldXl flag decides. When it is missing, both slots are
                    // cleared first and then only the other slot is relocked, leaving this slot's
                    // owned team shown unlocked.
                    if (PlayerPrefs.GetInt("WorldXl") == 1)
                    {
                        okBut.SetActive(true);
                        TeamActiveStatus();
                    }
                    else
                    {
                        okBut.SetActive(false);
                        TeamActiveStatus();
                        EnableLock(oppdisableCountIndex);
                    }
                }
            }
            else
            {
                okBut.SetActive(false);
                // Locks the slot that holds team 10, found by checking both static indices.
                if (teamSelectIndex == 10)
                {
                    EnableLock(0);
                }
                if (oppTeamSelectIndex == 10)
                {
                    EnableLock(1);
                }
            }
            return;
        }
        //World XL
        if (teamIndex == 11)
        {
            // Same rules as the team-10 block, with the roles of the IndiaXl and WorldXl flags
            // swapped.
            if (PlayerPrefs.GetInt("WorldXl") == 1)
            {
                if (oppIndex < 10)
                {
                    okBut.SetActive(true);
                    TeamActiveStatus();
                }
                else if (oppIndex == 11)
                {
                    if (PlayerPrefs.GetInt("WorldXl") == 1)
                    {
                        okBut.SetActive(true);
                        TeamActiveStatus();
                    }
                    else
                    {
                        okBut.SetActive(false);
                        EnableLock(0);
                    }
                }
                else if (oppIndex == 10)
                {
                    if (PlayerPrefs.GetInt("IndiaXl") == 1)
                    {
                        okBut.SetActive(true);
                        TeamActiveStatus();
                    }
                    else
                    {
                        okBut.SetActive(false);
                        TeamActiveStatus();
                        EnableLock(oppdisableCountIndex);
                    }
                }
            }
            else
            {
                okBut.SetActive(false);
                if (teamSelectIndex == 11)
                {
                    EnableLock(0);
                }
                if (oppTeamSelectIndex == 11)
                {
                    EnableLock(1);
                }
            }
            return;
        }
    }

    /// <summary>
    /// Clears the lock overlay, the unlock button and the tint on both slots.
    /// </summary>
    private void TeamActiveStatus()
    {
        for (int i=0; i < teamsImages.Length; i++)
        {
            teamsImages[i].color = Color.white;
            lockImgs[i].SetActive(false);
            unlockTeamButs[i].SetActive(false);
        }
    }
    /// <summary>
    /// Any index other than 0 locks slot 1. The logo gets a half-transparent yellow tint alongside
    /// the padlock and buy button.
    /// </summary>
    private void EnableLock(int index)
    {
        if (index == 0)
        {
            lockImgs[0].SetActive(true);
            unlockTeamButs[0].SetActive(true);
            teamsImages[0].color = new Color(1, 1, 0, 0.5f);
        }
        else
        {
            lockImgs[1].SetActive(true);
            unlockTeamButs[1].SetActive(true);
            teamsImages[1].color = new Color(1, 1, 0, 0.5f);
        }

    }

    /// <summary>
    /// Buys the gated team shown in slot index for teamBuyCash. A slot team of 10 selects the
    /// IndiaXl flag and any other team is treated as WorldXl. The buy button only becomes visible
    /// through EnableLock, which is only called for slots holding 10 or 11.
    /// </summary>
    public void UnlockTeamBut(int index)
    {
        noCashUI.SetActive(false);
        int myIndex;
        if (index == 0)
        {
            myIndex = teamSelectIndex;
        }
        else
        {
            myIndex = oppTeamSelectIndex;
        }
        string teamType ;
        if (myIndex == 10)
        {
            teamType = "IndiaXl";
        }
        else
        {
            teamType = "WorldXl";
        }
        if (PlayerPrefs.GetInt("Cash") >= teamBuyCash)
        {
            Debug.Log("Purchased SuceesFul");
            // The flag is written before CheckEligibleTeams so the recheck sees the team as owned;
            // the check reads only the flags, so deducting cash afterwards does not affect it.
            PlayerPrefs.SetInt(teamType, 1);
            CheckEligibleTeams(index);
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - teamBuyCash);
            // Refreshes the on-screen cash total after the deduction.
            FindObjectOfType<TotalCashShop>().UpdateTxt();
        }
        else
        {
            // All listed buttons are disabled while the shortfall panel is up; NoCashCancelBut
            // turns them back on.
            AllButInterActableStatus(false);
            noCashUI.SetActive(true);
            // Shows the shortfall; for example, cash of 40000 passes "60000" to TextToCash.
            remainCashTxt.text = "Need " + MathExtension.TextToCash((teamBuyCash - PlayerPrefs.GetInt("Cash")).ToString());
        }
    }

    private void AllButInterActableStatus(bool status)
    {
        for (int i = 0; i < allButs.Length; i++)
        {
            // Each entry in allButs must carry a Button component.
            allButs[i].GetComponent<Button>().interactable = status;
        }
    }

    public void ShopBut()
    {
        // Records FriendlyTeamSelect as TotalCashShop's previous scene name before opening the
        // shop.
        TotalCashShop.totalCashPrev_SceneName = "FriendlyTeamSelect";
        SceneLoad.LoadMethod("Shop", this);

    }
    public void NoCashCancelBut()
    {
        noCashUI.SetActive(false);
        AllButInterActableStatus(true);
    }

}
