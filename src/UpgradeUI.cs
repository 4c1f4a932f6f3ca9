/*
 * Runs the upgrade screen, where special cards are spent on the current squad or on the user's own
 * player, or bought with saved cash when none are left. Two tabs switch between a team list, whose
 * strength meters are lowered by tournament energy drop, and the own player's meters read from
 * PlayerPrefs. Batting and bowling cards fly into one of two slots kept in static fields, the
 * energy card lowers every saved energy drop, and XP cards raise own-player strength. Leaving
 * turns the slot contents into CardManager's used-card flags before SquadSelection loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml.Serialization;

public class UpgradeUI : MonoBehaviour
{
	//	UI Components Begining
	public Text cashTxt;
    public Text cardTypeTxt;
    public Text remainingCashTxt;
	public GameObject teamUI;
	public GameObject myPlayerUI;
	public GameObject[] currentSquadPlayersList;
	public Text myPlayerNameTxt;
	public GameObject[] myPlayerStrengthMeter;
	public Text[] myPlayerStrengthTxt;
	public Sprite[] playerTypeSprites;
	public GameObject purchaseUI;
	public GameObject cashNotAvaUI;
	public GameObject[] tapButtons;
	private Vector3 initPosBatMeter;
	private Vector3 initPosBowlMeter;
	private Vector3 myPlayer_initPosMeter;
	private int teamMeterWidth;
	private int myPlayerMeterWidth;
	//	UI Components Ending

	//	Team Card Start
	public GameObject[] teamCards;
	public int teamCurrentSelectCard;
	//	Team Card Ending

	//	My Player Cards Start
	public GameObject[] cardsPrefab;
	public GameObject[] presentCards;
	public AnimationCurve cardMoveAnimCurve;
	Vector3[] startPos;
	Vector3[] endPos;
	/// <summary>
	/// Number of filled slots; static like presentCardHoldIndex, so both keep their values when
	/// this screen is loaded again in the same run.
	/// </summary>
	public static int presentsCardCount;
	public Sprite[] cardSprites;
	CardManager cm;
	public int myPlayerCurrentSelectCard;
	//	My Player Car Ending

    public int currentSelectCard;
    public GameObject alreadyUsedUI;

	/// <summary>
	/// One entry per slot holding the placed card's type plus one, so 0 means empty; e.g. a bowling
	/// card (type 1) is stored as 2.
	/// </summary>
	public static int[] presentCardHoldIndex;
    /// <summary>
    /// Indexed by card type, 0 batting and 1 bowling; true from the tap that launches a card until
    /// it is taken back, so the same card cannot be placed twice.
    /// </summary>
    private bool[] usedCards;
	
	TourPlayerEnergyListData tourEnergyListData;


    string[] playerTypeString = new string[] { "Batsman", "Bowler", "AllRounder" };
    string[] cardNames = new string[] { "Batting Card", "Bowling Card", "Energy Card", "Batting Xp Card", "Bowling Xp Card" };
    public Image backButArrowimg, tableHeadBack;

	public GameObject upgradeCanVas;
	public Text cardContent;

	void Awake()
	{
        UpdatePlayerCashUI(); 
		cm = FindObjectOfType<CardManager>();
		startPos = new Vector3[2];
		endPos = new Vector3[2];
		if(presentCardHoldIndex == null)
		{
			presentCardHoldIndex = new int[2];
		}

        usedCards = new bool[2];

		// Home and slot positions for MyplayerCardMovement; both arrays hold two entries, so
		// cardsPrefab may have at most two.
		for(int i = 0; i < cardsPrefab.Length; i++)
		{
			startPos[i] = cardsPrefab[i].GetComponent<RectTransform>().position;
			endPos[i] = presentCards[i].GetComponent<RectTransform>().position;
		}

		initPosBatMeter = new Vector3(84f,5.5f,0);
		initPosBowlMeter = new Vector3(84f,-5.5f);
		myPlayer_initPosMeter = new Vector3(-27f,-2f,0);
		teamMeterWidth = 60;
		myPlayerMeterWidth = 120;

		if(GameMode_UI.gameMode == (int) GameMode.TOUR_MODE)
		{
			LoadTourEnergyXml ();
		}

		// Moves a lone card from slot 1 to slot 0, since the loop below visits only the first
		// presentsCardCount slots; e.g. [0, 2] with count 1 becomes [2, 0].
		if(presentCardHoldIndex[0] == 0 && presentsCardCount == 1)
		{
			presentCardHoldIndex[0] = presentCardHoldIndex[1];
			presentCardHoldIndex[1] = 0;
		}

		for(int i =0 ; i < presentsCardCount; i++)
		{
			Debug.Log(presentCardHoldIndex[i]);
			// Restores each held card's slot image and marks its type used; stored values are
			// expected to be 1 or 2 to fit usedCards.
			if(presentCardHoldIndex[i] != 0)
			{
				presentCards[i].SetActive(true);
				presentCards[i].GetComponent<Image>().sprite = cardSprites[presentCardHoldIndex[i] - 1];
				usedCards[presentCardHoldIndex[i] - 1] = true;
				Debug.Log(presentCards[i].GetComponent<Image>().sprite);
			}

		}

        SetColor();

		if(GameMode_UI.gameMode == (int) GameMode.TOUR_MODE)
		{
			CheckEnergyFull ();
		}
	}

	/// <summary>
	/// Only ever shows the energy card, when any player has a nonzero energy drop;
	/// TourMatchFixEnergyReduction hides it first so it stays up only while some drop remains.
	/// </summary>
	void CheckEnergyFull()
	{

		for(int i=0; i < tourEnergyListData.tourPlayerEnergyList.Length; i++)
		{
			if(tourEnergyListData.tourPlayerEnergyList[i].energyDrop != 0)
			{
				teamCards[2].SetActive(true);
			}
		}
	}

	void Start ()
	{
		UpgradePressBut (0);
	}

	void Update()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackBut();
        }
	}

	public void OkBut()
	{
        UpdateSplCards();
        SceneLoad.LoadMethod("SquadSelection",this);
	}

    /// <summary>
    /// Both flags are cleared, then set again only for a slot holding the matching CardType value,
    /// so an emptied slot no longer counts.
    /// </summary>
    void UpdateSplCards()
    {
        CardManager.usedBattingCard = false;
        CardManager.usedBowlingCard = false;
        for (int i = 0; i < presentCardHoldIndex.Length; i++)
        {
            if (presentCardHoldIndex[i] == (int)CardType.Batting)
            {
                CardManager.usedBattingCard = true;
            }
            else if (presentCardHoldIndex[i] == (int)CardType.Bowling)
            {
                CardManager.usedBowlingCard = true;
            }
        }
    }

	public void BackBut()
	{
        UpdateSplCards();
        SceneLoad.LoadMethod("SquadSelection",this);
	}

	/// <summary>
	/// value 0 opens the team tab and 1 the own-player tab; the chosen tab button is disabled and
	/// the other enabled.
	/// </summary>
	public void UpgradePressBut(int value)
	{
		tapButtons[value].GetComponent<Button>().interactable = false;
		tapButtons[1-value].GetComponent<Button>().interactable = true;
		if(value == 0)
		{
			myPlayerUI.SetActive(false);
			teamUI.SetActive(true);
			LoadTeamDetails();
		}
		else{
			teamUI.SetActive(false);
			myPlayerUI.SetActive(true);
			LoadMyPlayerDetails();
		}
	}

	void LoadTeamDetails()
	{
		// Row i shows SquadSelectionUI.currentTeamPlayersList[i]; outside tour mode energy is 0,
		// so strengths are unreduced.
		for(int i =0 ; i < currentSquadPlayersList.Length; i++)
		{	
			int energy;
			if(GameMode_UI.gameMode == (int) GameMode.TOUR_MODE)
			{
				energy = GetTournamentEnergyForPlayer(SquadSelectionUI.currentTeamPlayersList[i].id);
			}
			else
			{
				energy = 0;
			}
			// Children are addressed by position: 0 type icon, 1 name, 4 batting meter, 5 bowling
			// meter, 7 energy badge; others are left as they are.
			for(int j =0; j < currentSquadPlayersList[i].transform.childCount;j++)
			{
				switch(j)
				{
				case 0:
					currentSquadPlayersList[i].transform.GetChild(j).GetComponent<Image>().sprite = playerTypeSprites[GetPlayerTypeIndex(SquadSelectionUI.currentTeamPlayersList[i].playerType)];
					break;
				case 1: 
						currentSquadPlayersList[i].transform.GetChild(j).GetComponent<Text>().text = SquadSelectionUI.currentTeamPlayersList[i].playerName;
					break;
				case 4: 
					var battingStrength = SquadSelectionUI.currentTeamPlayersList[i].battingStrength - (energy*10);
					// Each energy point costs 10 strength, with a floor of 30; e.g. batting 80
					// with energy 3 shows 50, and with energy 6 shows 30.
					var currentBatStrength = battingStrength <= 30 ? 30 : battingStrength;
						SetMeterSize(currentSquadPlayersList[i].transform.GetChild(j).gameObject, currentBatStrength, teamMeterWidth,initPosBatMeter);
					break;
				case 5:
					var bowlingStrength = SquadSelectionUI.currentTeamPlayersList[i].bowlingStrength - (energy* 10);
					var currentBowlStrength = bowlingStrength <= 30 ? 30 : bowlingStrength;
						SetMeterSize(currentSquadPlayersList[i].transform.GetChild(j).gameObject, currentBowlStrength, teamMeterWidth, initPosBowlMeter);
					break;
				case 7:
					if(GameMode_UI.gameMode == (int)GameMode.CUSTOM_MODE)
					{
						currentSquadPlayersList[i].transform.GetChild(j).gameObject.SetActive(false);
					}
					else
					{
						// Only hides the badge and never shows it; its label is written even when
						// hidden.
						if(energy == 0)
						{
							currentSquadPlayersList[i].transform.GetChild(j).gameObject.SetActive(false);
						}
						currentSquadPlayersList[i].transform.GetChild(j).GetChild(0).GetComponent<Text>().text = "-" + energy.ToString();
					}
					break;
				default:
					break; 
				}
			}
		}		
	}

	public void TourMatchFixEnergyReduction ()
	{
		// Lowers every saved drop by one, clamped to 0..15, e.g. 3 becomes 2 and 0 stays 0; needs
		// the tour energy data loaded.
		for(int i = 0; i < tourEnergyListData.tourPlayerEnergyList.Length; i++)
		{
			Debug.Log(tourEnergyListData.tourPlayerEnergyList[i].energyDrop);
			tourEnergyListData.tourPlayerEnergyList[i].energyDrop = Mathf.Clamp( tourEnergyListData.tourPlayerEnergyList[i].energyDrop - 1, 0, 15);
		}
		tourEnergyListData.Save(SquadManager.tourEnergyXmlPath);
		LoadTourEnergyXml ();
		LoadTeamDetails();
		teamCards[2].SetActive(false);
		CheckEnergyFull();
		
	}

	/// <summary>
	/// Returns the energy drop of the entry with this id, or 0 when none matches.
	/// </summary>
	int GetTournamentEnergyForPlayer(int playerId)
	{
		int energy = 0;
		for(int i = 0; i < tourEnergyListData.tourPlayerEnergyList.Length; i++)
		{
			if(tourEnergyListData.tourPlayerEnergyList[i].id == playerId)
			{
				energy = tourEnergyListData.tourPlayerEnergyList[i].energyDrop;
				break;
			}
		}
		return energy;
	}

	/// <summary>
	/// Returns the position of playerType in playerTypeString, falling back to 0 when none matches;
	/// a null playerType throws.
	/// </summary>
	int GetPlayerTypeIndex(string playerType)
	{
		int index = 0;
		for(int i = 0; i < playerTypeString.Length; i++)
		{
			if(playerType.Equals(playerTypeString[i]))
			{
				index = i;
				break;
			}
		}
		return index;
	}

	void LoadMyPlayerDetails()
	{
		myPlayerNameTxt.text = PlayerPrefs.GetString("MyPlayerName");
		SetMeterSize(myPlayerStrengthMeter[0], PlayerPrefs.GetInt("MyPlayerBatPow"), myPlayerMeterWidth, myPlayer_initPosMeter);
		SetMeterSize(myPlayerStrengthMeter[1], PlayerPrefs.GetInt("MyPlayerBowPow"), myPlayerMeterWidth, myPlayer_initPosMeter);
		myPlayerStrengthTxt[0].text = (Mathf.FloorToInt(PlayerPrefs.GetInt("MyPlayerBatPow"))).ToString();
		myPlayerStrengthTxt[1].text = (Mathf.FloorToInt(PlayerPrefs.GetInt("MyPlayerBowPow"))).ToString();
	}

	/// <summary>
	/// Maps strength 30..100 to a width of 0..meterWidth and tints by hue from 0 (red) up to the
	/// fixed upper hue as it fills; Mathf.Lerp clamps, so below 30 gives 0 and above 100 full
	/// width. E.g. 65 on a 60-wide meter gives t 0.5 and width 30.
	/// </summary>
	void SetMeterSize(GameObject meter, int strengthValue, int meterWidth, Vector3 meterPos)
	{
		RectTransform rect = meter.GetComponent<RectTransform> ();
		float width = Mathf.Lerp(0, meterWidth, (strengthValue-30)/70f);
		rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
		rect.gameObject.GetComponent<Image>().color = Color.HSVToRGB(Mathf.Lerp(0, 0.33426183f, width/ meterWidth), 1, 1);
	}

	/// <summary>
	/// direction 1 flies the card from home to the first empty slot, shrinking it; any other value
	/// flies it from slot retrieveIndex back home at scale 1. Progress grows by twice the frame
	/// time, so a flight lasts about half a second, shaped by cardMoveAnimCurve.
	/// </summary>
	IEnumerator MyplayerCardMovement(int cardType, int direction, int retrieveIndex)
	{
		float interPolateVal = 0;
		int presentCardIndex=0;
		float speed = 2;
		cardsPrefab[cardType].SetActive(true);
		Vector3 currentWP, targetWP, currentScaleWp, targetScaleWp;
		if(direction == 1)
		{
			currentWP = startPos[cardType];
			// The first empty slot, picked again when the card lands: a card started during another's
			// flight flies to the same slot but is stored in the next one.
			presentCardIndex = presentCardHoldIndex[0] == 0 ? 0: 1;
			targetWP = endPos[presentCardIndex];
			currentScaleWp = Vector3.one;
			targetScaleWp =new Vector3(0.5f, 0.48f, 1);
		}
		else
		{
			currentWP = endPos[retrieveIndex];
			targetWP = startPos[cardType];
			currentScaleWp = new Vector3(0.5f, 0.48f, 1);
			targetScaleWp = Vector3.one;
		}
		RectTransform currentPrefab = cardsPrefab[cardType].GetComponent<RectTransform>();
		do
		{
			interPolateVal = interPolateVal + Time.deltaTime * speed;
			currentPrefab.position = Vector3.Lerp(currentWP, targetWP, cardMoveAnimCurve.Evaluate(interPolateVal));
			currentPrefab.localScale = Vector3.Lerp(currentScaleWp, targetScaleWp, cardMoveAnimCurve.Evaluate(interPolateVal));
			yield return new WaitForSeconds(TimeProperty.deltaTime);
		}while(interPolateVal < 1);
		cardsPrefab[cardType].SetActive(false);
		// On landing the card fills the first empty slot with its type plus one; on return its
		// used flag clears, one card goes back to the saved count and that team card refreshes.
		if(direction == 1)
		{
			presentCardIndex = presentCardHoldIndex[0] == 0 ? 0: 1;
			presentCardHoldIndex[presentCardIndex] = cardType+1; 
			presentsCardCount++;
			PresentCardStatus ();
			presentCards[presentCardIndex].GetComponent<Image>().sprite = cardSprites[cardType];
		}
		else
		{
            usedCards[cardType] = false;
			presentsCardCount--;
			CardProperties card = teamCards[cardType].GetComponent<CardProperties>();
			SetCardCountValues(cardType, 1);
			card.UpdateCurrentCardCount(cardType);
			card.UpdateCardUI();
		}
	}

	void PresentCardStatus()
	{
		// Visibility follows the count, not slot contents: with count 1 only slot 0 is shown.
		for(int i = 0; i < presentCards.Length;i++)
		{
			if(i < presentsCardCount)
			{
				presentCards[i].SetActive(true);
			}
			else
			{
				presentCards[i].SetActive(false);
			}
		}
	}

	public void ButtonPressedTeam(int index)
	{
		// Moves the highlight to the tapped card; currentSelectCard is also what the purchase
		// dialog buys.
		teamCards[currentSelectCard].GetComponent<CardProperties>().SelectedSquareObjStatus(false);
		currentSelectCard = index;
		CardProperties card = teamCards[index].GetComponent<CardProperties>();
		card.SelectedSquareObjStatus(true);
		int cardCount = card.currentCardCount;
		// With stock, one card is spent. Used flags are set at launch, so a second tap during a
		// flight shows the already-used notice.
		if(cardCount > 0)
		{
            if (index == 0)
            {
                if (!usedCards[0])
                {
                    SetCardCountValues(currentSelectCard, -1);
                    StartCoroutine(MyplayerCardMovement(0, 1, 0));
                    usedCards[0] = true;
                }
                else
                {
                    ShowAlreadyUsedUI();
                }
            }
            else if (index == 1)
            {
                if (!usedCards[1])
                {
                    SetCardCountValues(currentSelectCard, -1);
                    StartCoroutine(MyplayerCardMovement(1, 1, 0));
                    usedCards[1] = true;
                }
                else
                {
                    ShowAlreadyUsedUI();
                }
            }
            else if (index == 2)
            {
                SetCardCountValues(currentSelectCard, -1);
				TourMatchFixEnergyReduction ();
            }

            else if (index == 3)
            {
                SetCardCountValues(currentSelectCard, -1);
                SetXpPoints((int)CardType.Batting);
                LoadMyPlayerDetails();
            }
            else if (index == 4)
            {
                SetCardCountValues(currentSelectCard, -1);
                SetXpPoints((int)CardType.Bowling);
                LoadMyPlayerDetails();
            }
			card.UpdateCurrentCardCount(index);
			card.UpdateCardUI();
		}
		else{
            // Without stock, the purchase dialog opens and card buttons stay disabled until it
            // closes; the two bonus CardType values never open it.
            if (index != (int)CardType.Batting_Bonus && index != (int)CardType.Bowling_Bonus)
            {
                purchaseUI.SetActive(true);
                ButtonInteractableStatus(false);
                cardTypeTxt.text = cardNames[index];
                Debug.Log(teamCards[currentSelectCard].GetComponent<CardProperties>());
                cardContent.text = "Buy for " + MathExtension.TextToCash(teamCards[currentSelectCard].GetComponent<CardProperties>().cardCashVal.ToString());
            }
		}

	}

	public void LoadTourEnergyXml ()
	{
		if(tourEnergyListData == null)
		{
			tourEnergyListData = new TourPlayerEnergyListData();
		}
		tourEnergyListData = tourEnergyListData.Load(SquadManager.tourEnergyXmlPath);
	}


    #region Purchase_Cash_Related
    public void PurchaseUI_CancelBut()
    {
        purchaseUI.SetActive(false);
        ButtonInteractableStatus(true);
    }

    public void PurchaseUI_BuyBut()
    {
        CardProperties card = teamCards[currentSelectCard].GetComponent<CardProperties>();
        Debug.Log(PlayerPrefs.GetInt("Cash"));
        // Buys one card when the price fits the saved cash; otherwise the shortfall is shown, e.g.
        // price 500 with cash 320 shows 180.
        if (card.cardCashVal <= PlayerPrefs.GetInt("Cash"))
        {
            SetCardCountValues(currentSelectCard, 1);
            card.UpdateCurrentCardCount(currentSelectCard);
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - card.cardCashVal);
            card.UpdateCardUI();
            UpdatePlayerCashUI();
            purchaseUI.SetActive(false);
            ButtonInteractableStatus(true);
        }
        else
        {
            cashNotAvaUI.SetActive(true);
			// Sets the notice's sibling index to upgradeCanVas's child count minus two, so under
			// UI draw order it renders above siblings with lower index.
			cashNotAvaUI.transform.SetSiblingIndex(upgradeCanVas.transform.childCount -2) ;
            remainingCashTxt.text = MathExtension.TextToCash((card.cardCashVal - PlayerPrefs.GetInt("Cash")).ToString());
        }
    }

    /// <summary>
    /// Adds dir (1 or -1) to the PlayerPrefs count of card type 0 to 4; other types change nothing,
    /// and there is no lower bound.
    /// </summary>
    void SetCardCountValues(int cardType, int dir)
    {
        if (cardType == 0)
        {
            PlayerPrefs.SetInt("BattingCardCount", PlayerPrefs.GetInt("BattingCardCount") + dir);
        }
        else if (cardType == 1)
        {
            PlayerPrefs.SetInt("BowlingCardCount", PlayerPrefs.GetInt("BowlingCardCount") + dir);
        }
        else if (cardType == 2)
        {
            PlayerPrefs.SetInt("EnergyCardCount", PlayerPrefs.GetInt("EnergyCardCount") + dir);
        }
        else if (cardType == 3)
        {
            PlayerPrefs.SetInt("BattingXpCardCount", PlayerPrefs.GetInt("BattingXpCardCount") + dir);
        }
        else if (cardType == 4)
        {
            PlayerPrefs.SetInt("BowlingXpCardCount", PlayerPrefs.GetInt("BowlingXpCardCount") + dir);
        }

    }

	void UpdatePlayerCashUI()
	{
		cashTxt.text = PlayerPrefs.GetInt("Cash").ToString();
	}

    public void CashNotAva_ShopBut()
    {
       
		TotalCashShop.totalCashPrev_SceneName =	UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        SceneLoad.LoadMethod("Shop",this);
    }

    public void CashNotAva_CancelBut()
    { 
		cashNotAvaUI.SetActive(false);
    }
    #endregion

    public void ShowAlreadyUsedUI()
    {
        StartCoroutine(ShowAlreadyUsedUIBriefly());
    }

    /// <summary>
    /// Overlapping taps start separate coroutines, and the first to end hides the notice.
    /// </summary>
    IEnumerator ShowAlreadyUsedUIBriefly()
    {
        alreadyUsedUI.SetActive(true);
        yield return new WaitForSeconds(2);
        alreadyUsedUI.SetActive(false);
    }

	/// <summary>
	/// index is the slot, 0 or 1; it must hold a card, since an empty slot gives a card type of -1.
	/// </summary>
	public void PresentCardRetrieve(int index)
	{
		Debug.Log(presentCardHoldIndex[index]);
		presentCards[index].SetActive(false);
		// Turns the stored type-plus-one value back into the card type before the return flight,
		// and empties the slot.
		int cardType = presentCardHoldIndex[index] - 1;
		presentCardHoldIndex[index] = 0;
		StartCoroutine(MyplayerCardMovement(cardType, -1, index));
	}

    /// <summary>
    /// Each XP card adds cm.xpGainStrengthDiff, set to 1 here, to batting power for
    /// CardType.Batting and to bowling power for any other type, clamped to 0..100.
    /// </summary>
    void SetXpPoints(int cardType)
    {
        cm.xpGainStrengthDiff = 1;
        if (cardType == (int)CardType.Batting)
        {
            PlayerPrefs.SetInt("MyPlayerBatPow", Mathf.Clamp(PlayerPrefs.GetInt("MyPlayerBatPow") + cm.xpGainStrengthDiff, 0, 100));
        }
        else
        {
            PlayerPrefs.SetInt("MyPlayerBowPow", Mathf.Clamp(PlayerPrefs.GetInt("MyPlayerBowPow") + cm.xpGainStrengthDiff, 0, 100));
        }

    }

    void ButtonInteractableStatus(bool status)
    {
        // For each slot the tab button at the same index is toggled too, so enabling turns both
        // tabs on.
        for (int i = 0; i < teamCards.Length; i++)
        {
            teamCards[i].GetComponent<Button>().interactable = status;
        }

        for (int i = 0; i < presentCards.Length; i++)
        {
            presentCards[i].GetComponent<Button>().interactable = status;
			tapButtons[i].GetComponent<Button>().interactable = status;
        }
    }

    void SetColor()
    {
        backButArrowimg.color = SquadSelectionUI.squadNormalColor;
        tableHeadBack.color = SquadSelectionUI.squadNormalColor;
        for (int i = 0; i < currentSquadPlayersList.Length; i++)
        {

            currentSquadPlayersList[i].GetComponent<Image>().color = SquadSelectionUI.squadNormalColor;
        }

    }
}
