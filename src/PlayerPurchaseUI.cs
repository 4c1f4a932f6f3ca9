/*
 * Runs the player-purchase screen: the tier tab buttons, the scrolling card strip, the purchase
 * detail panel and the not-enough-cash popup. Start finds PlayerPurchaseManager, shows the Crystal
 * tier and the saved cash, and 0.1 seconds later reselects tier 0 through PlayerTypesButs.
 * UpdatePurchseUIData fills the detail panel and stores the player's id and rates on the manager.
 * A buy then checks the contract limit and PlayerPrefs "Cash", writes the contract, deducts the
 * price and has the manager rebuild the tier. Tier index 0, 1 and 2 means Crystal, Gold and
 * Legends, as in the manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class PlayerPurchaseUI : MonoBehaviour
{
	public GameObject[] playerTypesBut;
	public GameObject playerpurchaseCanvas;
	public GameObject playerPurchaseUI;
	public GameObject cashNotAvaUI;
	public Text cashNotAva_reqCashTxt;

	private GameObject currentBut;
	private PlayerPurchaseManager playPurchaseManager;

	public GameObject mainParent;
	private int prevIndex;
	public int currentIndex = 0;
	private float prevmainParentPos;

	[HideInInspector]
	public int currentTypeNum = 0;

	public Vector3 card_initPosBatMeter;
	public Vector3 card_initPosBowlMeter;

	public GameObject[] buyButtons;
	public float buyButtonPosDiff;

	public GameObject okBUt;
	public GameObject backBut;

	public GameObject parentCanvas;
	/// <summary>
	/// Added to the strip width in SetMainParent.
	/// </summary>
	private float refResX;
	public GameObject buyActionTotalCash;

	public int maxPlayerPurchase;

	public Text playerPurchaseTxt;

	public GameObject maxPlayerPurchasedTxt;

	/// <summary>
	/// Public because PlayerPurchaseManager calls it from its own Awake; it only assigns values, so
	/// running it again when Unity calls it gives the same result.
	/// </summary>
	public void Awake()
	{
		maxPlayerPurchase = 4;
		refResX = 1024;
		buyButtonPosDiff = 120f;
		card_initPosBatMeter = new Vector3(-2f, 52f, 0f);
		card_initPosBowlMeter = new Vector3(-2f, 9.2f, 0f);

		// At the start of a tournament, with no league matches played and a contract path set, an
		// OK button leading to the match schedule replaces the back button.
		if ((GameMode_UI.gameMode == (int)GameType.Tournament)
		    && (PlayerPrefs.GetInt("TournamentLeagueMatchCount")) == 0
		    && (GameMode_UI.contractXmlPath != null))
		{
			okBUt.SetActive(true);
			backBut.SetActive(false);
		}
	}

	public void OkBut()
	{
		SceneLoad.LoadMethod("TournamentMatchSchedule", this);
	}

	private void Start()
	{
		// The manager built its cards in its own Awake, so its tier lists and cardGap are ready
		// here.
		playPurchaseManager = FindObjectOfType<PlayerPurchaseManager>();

		DefaultLoad();
		playerPurchaseTxt.text = MathExtension.TextToCash(PlayerPrefs.GetInt ("Cash").ToString());

		// Reselects tier 0 through PlayerTypesButs once the first frames have run.
		Invoke("ResetPos", 0.1f);
	}

	private void ResetPos()
	{
		PlayerTypesButs(0);
	}

	private void Update()
	{
		// Escape acts like the back button.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			BackBut();
		}
	}

	public void ToatalCashBut()
	{
		SceneLoad.LoadMethod("Shop", this);
	}

	/// <summary>
	/// Requires currentBut, which DefaultLoad assigns in Start. The previous button is restored to
	/// full alpha and re-enabled before the new one is dimmed and locked.
	/// </summary>
	public void PlayerTypesButs(int buttonNumber)
	{
		currentTypeNum = buttonNumber;

		currentBut.GetComponent<Button>().interactable = true;
		currentBut.GetComponent<Image>().color = UpdateColor(true, currentBut.GetComponent<Image>().color);

		playerTypesBut[buttonNumber].GetComponent<Image>().color = UpdateColor(false, playerTypesBut[buttonNumber].GetComponent<Image>().color);

		currentBut = playerTypesBut[buttonNumber];
		currentBut.GetComponent<Button>().interactable = false;

		// The select count is the tier's last index, so 5 Gold players give 4 and an empty tier
		// gives -1.
		if (buttonNumber == 0)
		{
			playPurchaseManager.currentSelectCount = playPurchaseManager.crystalPlayersList.Count - 1;
		}
		else if (buttonNumber == 1)
		{
			playPurchaseManager.currentSelectCount = playPurchaseManager.goldPlayersList.Count - 1;
		}
		else if (buttonNumber == 2)
		{
			playPurchaseManager.currentSelectCount = playPurchaseManager.legendsPlayersList.Count - 1;
		}

		SetMainParent(playPurchaseManager.currentSelectCount);
		playPurchaseManager.EnableActiveCardsType(buttonNumber);
	}

	//Default Setting of Crystal at start
	void DefaultLoad()
	{
		playerTypesBut[0].GetComponent<Image>().color = UpdateColor(false, playerTypesBut[0].GetComponent<Image>().color);
		// Sizes the strip from the full Crystal count; ResetPos later resizes it through
		// PlayerTypesButs with count minus 1.
		SetMainParent(playPurchaseManager.crystalPlayersList.Count);
		playPurchaseManager.currentSelectCount = playPurchaseManager.crystalPlayersList.Count - 1;

		currentBut = playerTypesBut[0];
		currentBut.GetComponent<Button>().interactable = false;

		playPurchaseManager.EnableActiveCardsType(0);
	}

	/// <summary>
	/// Keeps the colour and sets alpha to 1 when status is true and to 0.5 when it is false, which
	/// is how the selected tab is dimmed.
	/// </summary>
	private Color UpdateColor(bool status, Color currentColor)
	{
		if (status)
		{
			currentColor = new Color(currentColor.r, currentColor.g, currentColor.b, 1);
		}
		else
		{
			currentColor = new Color(currentColor.r, currentColor.g, currentColor.b, 0.5f);
		}

		return currentColor;
	}

	/// <summary>
	/// Shifts the strip by half the span of count gaps and widens it by refResX, resetting height
	/// delta to 0. With count 4 and cardGap 150, x is 300 and width is 600 + 1024 = 1624.
	/// </summary>
	private void SetMainParent(int count)
	{
		mainParent.GetComponent<RectTransform>().transform.localPosition =
			new Vector3((count / 2f) * playPurchaseManager.cardGap, mainParent.GetComponent<RectTransform>().localPosition.y, mainParent.GetComponent<RectTransform>().localPosition.z);

		mainParent.GetComponent<RectTransform>().sizeDelta = new Vector2(count * playPurchaseManager.cardGap + refResX, 0);
	}

	public void UpdatePurchseUIData(int playerNum, int[] playerRates)
	{
		// playerNum indexes the current tier's list, so it must match the card's index within that
		// tier.
		Player currentPlayer = playPurchaseManager.GetCurrentPlayerList(currentTypeNum)[playerNum];

		// Stored on the manager so the buy step can record the contract and check the price.
		playPurchaseManager.purchaseUIPlayerId = currentPlayer.id;
		playPurchaseManager.purchseUIPlayerRates = playerRates;
		
		// Panel child 3 holds fields in the same child order as a card and fills them with the
		// same meter and point formulas.
		for (int i = 0; i < playerPurchaseUI.transform.GetChild(3).transform.childCount; i++)
		{
			GameObject currentGameobject = playerPurchaseUI.transform.GetChild(3).transform.GetChild(i).gameObject;
			RectTransform currentRect = currentGameobject.GetComponent<RectTransform>();

			switch (i)
			{
				case 0:
					currentGameobject.GetComponent<Text>().text = currentPlayer.playerName;
					break;

				case 3:
					float widthMeter = Mathf.Lerp(0, 60, (currentPlayer.battingStrength - 30) / 70f);
					currentRect.sizeDelta = new Vector2(widthMeter, currentRect.sizeDelta.y);
					currentRect.gameObject.GetComponent<Image>().color = Color.HSVToRGB(Mathf.Lerp(0f, 0.33426183f, widthMeter / 60), 1f, 1f);
					break;

				case 4:
					widthMeter = Mathf.Lerp(0, 60, (currentPlayer.bowlingStrength - 30) / 70f);
					currentRect.sizeDelta = new Vector2(widthMeter, currentRect.sizeDelta.y);
					currentRect.gameObject.GetComponent<Image>().color = Color.HSVToRGB(Mathf.Lerp(0f, 0.33426183f, widthMeter / 60), 1f, 1f);
					break;

				case 5:
					currentGameobject.GetComponent<Text>().text = currentPlayer.playerType;
					break;

				case 6: //Total Batsman Point count
					currentGameobject.transform.GetChild(0).GetComponent<Text>().text = Mathf.FloorToInt(currentPlayer.battingStrength / 10).ToString();
					break;

				case 7: //Total Bowling Point count
					currentGameobject.transform.GetChild(0).GetComponent<Text>().text = Mathf.FloorToInt(currentPlayer.bowlingStrength / 10).ToString();
					break;

				case 8:
					currentGameobject.transform.GetChild(2).GetComponent<Text>().text = MathExtension.TextToCash(playerRates[0].ToString());
					break;

				case 9:
					
					if (GameMode_UI.gameMode == (int)GameType.Tournament)
					{
						currentGameobject.transform.GetChild(2).GetComponent<Text>().text = MathExtension.TextToCash(playerRates[1].ToString());
					}
					else
					{
						currentGameobject.gameObject.SetActive(false);
					}
					break;

				default:
					break;
			}
		}
	}

	//PlayerPurchaseUI cancel but
	public void PlayerPurchase_CancelBut()
	{
		playerPurchaseUI.SetActive(false);
		ButtonInteractableStatus(true);
		// All tabs are re-enabled, then the current one is locked again so it cannot be
		// reselected.
		playerTypesBut[currentTypeNum].GetComponent<Button>().interactable = false;
	}

	//Buy But
	public void PlayerPurchase_BuyBut(int buyType)
	{
		// The cap of maxPlayerPurchase (4) counts every contract in the loaded data; it stays
		// current because UpdatePlayerPurchaseInXml reloads the data before appending and saving.
		if (playPurchaseManager.contractPlayerListData.contractPlayerList.Length < maxPlayerPurchase)
		{
			// buyType picks the rate: 0 is the one-match price and 1 is the multi-match price.
			if (playPurchaseManager.purchseUIPlayerRates[buyType] <= PlayerPrefs.GetInt("Cash"))
			{
				// The contract is written before regeneration so the rebuilt tier leaves out the
				// bought player.
				playPurchaseManager.UpdatePlayerPurchaseInXml(buyType);
				PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - playPurchaseManager.purchseUIPlayerRates [buyType]);
				playPurchaseManager.CardPurchasedReGenerate();

				// Any saved squad is discarded, both the in-memory list and the squad file.
				SquadSelectionUI.currentTeamPlayersList = new List<Player>();
				File.Delete(GameMode_UI.squadXmlPath);

				buyActionTotalCash.GetComponent<TotalCashShop>().UpdateTxt();
				playerPurchaseTxt.text = MathExtension.TextToCash(PlayerPrefs.GetInt ("Cash").ToString());
			}
			else
			{
				CashNotAvaUI(playPurchaseManager.purchseUIPlayerRates [buyType]);
			}
		}
		else
		{
			maxPlayerPurchasedTxt.SetActive(true);
			// Hides the limit message again after 1.5 seconds.
			StartCoroutine(MaxPlayerTxtDuration());
		}
	}

	private IEnumerator MaxPlayerTxtDuration()
	{
		yield return new WaitForSeconds(1.5f);
		maxPlayerPurchasedTxt.SetActive(false);
	}

	public void ButtonInteractableStatus(bool status)
	{
		for (int i = 0; i < playerTypesBut.Length; i++) {
			playerTypesBut [i].GetComponent<Button> ().interactable = status;
		}
	}

	public void CashNotAvaUI(int playerRate)
	{
		Debug.Log(PlayerPrefs.GetInt("Cash"));
		cashNotAvaUI.SetActive(true);
		// Moved last among its siblings so it draws on top. The text shows the shortfall, so a
		// 75000 rate with 50000 cash shows 25000 formatted.
		cashNotAvaUI.transform.SetAsLastSibling();
		cashNotAva_reqCashTxt.text =  "Need " + MathExtension.TextToCash((playerRate - PlayerPrefs.GetInt("Cash")).ToString());
	}

	public void CashNotAvaUI_CancelBut()
	{
		cashNotAvaUI.SetActive(false);
	}

	public void CashNotAvaUI_ShopBut()
	{
		// Records this scene's name for TotalCashShop before switching to the shop, which
		// ToatalCashBut does not do.
		TotalCashShop.totalCashPrev_SceneName = SceneManager.GetActiveScene().name;
		SceneLoad.LoadMethod("Shop", this);
	}

	public void BackBut()
	{
		SceneLoad.LoadMethod("SquadSelection", this);
	}
}
