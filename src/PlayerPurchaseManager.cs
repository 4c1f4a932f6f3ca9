/*
 * Sorts the loaded player roster into three purchase tiers, removes anyone already under contract,
 * and builds one priced UI card for each remaining player. Awake runs the whole pipeline once: it
 * loads the roster and contract XML, sorts players by team and strength, filters them, creates the
 * cards, and then collects every object tagged "Card" into totalCards. PlayerPurchaseUI drives it
 * afterwards. It shows one tier at a time through EnableActiveCardsType and stores the chosen
 * player's id and rates here. After a buy it calls UpdatePlayerPurchaseInXml and then
 * CardPurchasedReGenerate. Tier index 0, 1 and 2 means Crystal, Gold and Legends throughout,
 * matching cardColors, cardName and GetCurrentPlayerList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

public class PlayerPurchaseManager : MonoBehaviour
{
	/// <summary>
	/// Indexed by tier (0 Crystal, 1 Gold, 2 Legends), so it needs at least three entries for
	/// CreatePlayerCard.
	/// </summary>
	public Color[] cardColors;

	public List<Player> legendsPlayersList;
	public List<Player> goldPlayersList;
	public List<Player> crystalPlayersList;
	private PlayersList_Data playersListData = null;

	public GameObject playerCardPrefab;
	/// <summary>
	/// Set from each created card's width, so it holds the value from the last card built;
	/// SetPosition and PlayerPurchaseUI.SetMainParent both space cards with it.
	/// </summary>
	public float cardGap = 0f;

	public int currentSelectCount;
	private Touch touch;
	private PlayerPurchaseUI playerPurchaseUIScript;

	public GameObject tempImg;

	/// <summary>
	/// Every "Card"-tagged object in the scene, refreshed after each creation pass; tier switching
	/// and regeneration both iterate it.
	/// </summary>
	public GameObject[] totalCards;

	public ContractPlayerListData contractPlayerListData;

	/// <summary>
	/// Id and rates of the player open in the purchase panel, written by
	/// PlayerPurchaseUI.UpdatePurchseUIData and read when a buy is committed.
	/// </summary>
	public int purchaseUIPlayerId;
	public int[] purchseUIPlayerRates;

	private string[] cardName = new string[3] {"Crystal", "Gold", "Legends"};

	private int initialCash;
	private float cashMultiplier;
	private int tourTotalMatchCount;
	private float playerRateDiscountPercent;

	private void Awake()
	{
		// Pricing constants: a 50 percent price step per tier, 11 tournament matches, a 20 percent
		// long-contract discount and a base of 50000; CreatePlayerCard below depends on them.
		cashMultiplier = 0.5f;
		tourTotalMatchCount = 11;
		playerRateDiscountPercent = 20f;
		initialCash = 50000;

		legendsPlayersList = new List<Player>();
		goldPlayersList = new List<Player>();
		crystalPlayersList = new List<Player>();

		if (playersListData == null)
		{
			playersListData = new PlayersList_Data();
			playersListData = playersListData.Load();
		}

		// The UI's Awake is called directly so its fields are set before the cards are built,
		// because Unity fixes no Awake order between objects.
		playerPurchaseUIScript = FindObjectOfType<PlayerPurchaseUI>();
		playerPurchaseUIScript.Awake();

		if (contractPlayerListData == null)
		{
			LoadContractXml();
		}

		// Team "SL" goes to Legends whatever its strength. Other players are graded on bowling if
		// they are bowlers and on batting otherwise: 80–89 is Crystal, 90 and up is Gold, and
		// anything under 80 gets no card.
		for (int i = 0; i < playersListData.playersList.Length; i++)
		{
			if (playersListData.playersList[i].team.Equals("SL"))
			{
				legendsPlayersList.Add(playersListData.playersList[i]);
			}
			else
			{
				if (playersListData.playersList[i].playerType.Equals("Bowler"))
				{
					if ((playersListData.playersList[i].bowlingStrength >= 80) && (playersListData.playersList[i].bowlingStrength < 90))//Crystal
					{
						crystalPlayersList.Add(playersListData.playersList[i]);
					}
					else if (playersListData.playersList[i].bowlingStrength >= 90) //Gold
					{
						goldPlayersList.Add(playersListData.playersList[i]);
					}

				}
				else
				{
					if ((playersListData.playersList[i].battingStrength >= 80) && (playersListData.playersList[i].battingStrength < 90)) //Crystal
					{
						crystalPlayersList.Add(playersListData.playersList[i]);
					}
					else if (playersListData.playersList[i].battingStrength >= 90) //Gold
					{
						goldPlayersList.Add(playersListData.playersList[i]);
					}
				}
			}
		}

		// Filtering runs before card creation so contracted players never get a card.
		CheckContractPlayersAva();

		CreatePlayerCard(0, crystalPlayersList);
		CreatePlayerCard(1, goldPlayersList);
		CreatePlayerCard(2, legendsPlayersList);

		totalCards = GameObject.FindGameObjectsWithTag("Card");
	}

	//Load Save xml
	public void LoadContractXml()
	{
		// Starts from an empty data object so contractPlayerListData is set even without a file,
		// then replaces it with the saved data when the file exists.
		contractPlayerListData = new ContractPlayerListData();

		if (File.Exists(GameMode_UI.contractXmlPath) == true)
		{
			contractPlayerListData = contractPlayerListData.Load(GameMode_UI.contractXmlPath);
		}
	}

	private void CheckContractPlayersAva()
	{
		// With no saved file or no contracts in it, the tier lists stay untouched.
		if (File.Exists(GameMode_UI.contractXmlPath) == true)
		{
			if (contractPlayerListData.contractPlayerList.Length > 0)
			{
				legendsPlayersList = CheckPurchasedPlayers(legendsPlayersList);
				crystalPlayersList = CheckPurchasedPlayers(crystalPlayersList);
				goldPlayersList = CheckPurchasedPlayers(goldPlayersList);
			}
		}
	}

	/// <summary>
	/// Returns a new list of the players whose id matches no contract entry; the work grows with
	/// players times contracts.
	/// </summary>
	private List<Player> CheckPurchasedPlayers(List<Player> playersType)
	{
		List<Player> availablePlayers = new List<Player>();

		for (int i = 0; i < playersType.Count; i++)
		{
			int totalEqual = 0;
			for (int j = 0; j < contractPlayerListData.contractPlayerList.Length; j++)
			{
				if (contractPlayerListData.contractPlayerList[j].id == playersType[i].id)
				{
					totalEqual++;
				}
			}
			if (totalEqual == 0)
			{
				availablePlayers.Add(playersType[i]);
			}
		}

		return availablePlayers;
	}

	private void CreatePlayerCard(int typeIndex, List<Player> playersList)
	{
		for (int i = 0; i < playersList.Count; i++)
		{
			// Created under the prefab's own transform, then moved to the object named
			// BuyAuctionPlayers_Canvas, which must exist in the scene.
			GameObject currentCard = Instantiate(playerCardPrefab, playerCardPrefab.GetComponent<RectTransform>());
			currentCard.GetComponent<Image>().color = cardColors[typeIndex];
			currentCard.name = cardName[typeIndex] + " " + i;
			currentCard.transform.SetParent(GameObject.Find("BuyAuctionPlayers_Canvas").transform);

			currentCard.GetComponent<PurChaseCard>().typeIndex = typeIndex;
			currentCard.GetComponent<PurChaseCard>().index = i;

			// Game mode 0 prices a single match only; any other mode adds a second, multi-match
			// rate.
			currentCard.GetComponent<PurChaseCard>().playerRates = new int[GameMode_UI.gameMode == 0 ? 1 : 2];

			for (int j = 0; j < currentCard.GetComponent<PurChaseCard>().playerRates.Length; j++)
			{
				// Rate = floor(50000 × (1 + tier × 0.5) × matches × 1.4 for all-rounders), where
				// index 0 covers one match and index 1 covers 11 minus TournamentLeagueMatchCount
				// matches. Example: a Gold batsman's one-match rate is 50000 × 1.5 = 75000, and a
				// Crystal all-rounder's is 70000. With no matches played, the Gold batsman's
				// second rate is 825000 before discount.
				currentCard.GetComponent<PurChaseCard>().playerRates[j] = Mathf.FloorToInt(initialCash * (1f + typeIndex * cashMultiplier) * (j == 0 ? 1 : (tourTotalMatchCount - PlayerPrefs.GetInt("TournamentLeagueMatchCount"))) * (!(playersList[i].playerType.Equals("AllRounder")) ? 1f : 1.4f));

				if (j == 1)
				{
					// The multi-match rate loses MathExtension.PercentToValue of 20 percent of
					// itself, scaled by the share of the 11 matches still to play. With 0 played
					// the whole amount comes off; with 11 played nothing does.
					currentCard.GetComponent<PurChaseCard>().playerRates[j] -= (Mathf.FloorToInt((1 - ((PlayerPrefs.GetInt("TournamentLeagueMatchCount")) / (float)tourTotalMatchCount)) * (MathExtension.PercentToValue(playerRateDiscountPercent, currentCard.GetComponent<PurChaseCard>().playerRates[j]))));
				}
			}

			// One and a half card widths, so a card 100 wide gives a gap of 150, leaving half a
			// card of space between neighbours.
			cardGap = currentCard.GetComponent<RectTransform>().sizeDelta.x + (currentCard.GetComponent<RectTransform>().sizeDelta.x / 2);

			SetPosition(currentCard, i);

			// The prefab's child order fixes what each index shows; children 1 and 2 are left as
			// the prefab has them.
			for (int j = 0; j < currentCard.GetComponent<RectTransform>().childCount; j++)
			{
				GameObject currentObj = currentCard.transform.GetChild(j).gameObject;

				switch (j)
				{
					case 0: //Name
						currentObj.GetComponent<Text>().text = playersList[i].playerName;
						break;

					case 3: //Batting meter
						RectTransform BatMeterRect = currentObj.GetComponent<RectTransform>();
						// Maps strength 30–100 to a width of 0–60, and Lerp clamps values outside
						// that range; 80 gives about 42.9. The hue then runs from red at width 0
						// toward green at 60.
						float widthMeter = Mathf.Lerp(0, 60, (playersList[i].battingStrength - 30) / 70f);
						BatMeterRect.sizeDelta = new Vector2(widthMeter, BatMeterRect.sizeDelta.y);
						BatMeterRect.gameObject.GetComponent<Image>().color = Color.HSVToRGB(Mathf.Lerp(0f, 0.33426183f, widthMeter / 60), 1f, 1f);
						break;

					case 4: //Bowling Meter
						RectTransform BowlMeterRect = currentObj.GetComponent<RectTransform>();
						widthMeter = Mathf.Lerp(0, 60, (playersList[i].bowlingStrength - 30) / 70f);
						BowlMeterRect.sizeDelta = new Vector2(widthMeter, BowlMeterRect.sizeDelta.y);
						BowlMeterRect.gameObject.GetComponent<Image>().color = Color.HSVToRGB(Mathf.Lerp(0f, 0.33426183f, widthMeter / 60), 1f, 1f);
						break;

					case 5: //Type
						currentObj.GetComponent<Text>().text = playersList[i].playerType;
						break;

					case 6: //Total Batsman Point count
						// Shows strength in tens, so 85 becomes 8.
						currentObj.transform.GetChild(0).GetComponent<Text>().text = Mathf.FloorToInt(playersList[i].battingStrength / 10).ToString();
						break;

					case 7: //Total Bowling Point count
						currentObj.transform.GetChild(0).GetComponent<Text>().text = Mathf.FloorToInt(playersList[i].bowlingStrength / 10).ToString();
						break;

					case 8: //Token Rate of 1 Match
						currentObj.transform.GetChild(2).GetComponent<Text>().text = MathExtension.TextToCash(currentCard.GetComponent<PurChaseCard>().playerRates[0].ToString());
						break;

					case 9: //Token Rate of 13 Match
						// The second rate is shown only in tournament mode; otherwise its row is
						// hidden.
						if (GameMode_UI.gameMode == (int)GameType.Tournament)
						{
							currentObj.transform.GetChild(2).GetComponent<Text>().text =MathExtension.TextToCash(currentCard.GetComponent<PurChaseCard>().playerRates[1].ToString());
						}
						else
						{
							currentObj.gameObject.SetActive(false);
						}
						break;

					default:
						break;

				}
			}
		}
	}
		
	private void SetPosition(GameObject currentCard, int index)
	{
		float yPos = -36f;
		// Cards line up left to right from x = 0, all at y = -36; index 2 with a gap of 150 sits
		// at x = 300.
		currentCard.GetComponent<RectTransform>().anchoredPosition = (new Vector3((index) * cardGap, yPos, currentCard.GetComponent<RectTransform>().position.z));
	}

	public void EnableActiveCardsType(int typeIndex)
	{
		// A separate counter lets the chosen tier pack from position 0 wherever its cards sit in
		// totalCards, while every other card is hidden.
		int index = 0;
		for (int i = 0; i < totalCards.Length; i++)
		{
			if (totalCards[i].GetComponent<PurChaseCard>().typeIndex == typeIndex)
			{
                SetPosition(totalCards[i], index);
				// Each shown card gets the UI's scroll parent and then recomputes its offset
				// through SetOffset.
				totalCards[i].GetComponent<PurChaseCard>().mainParent = playerPurchaseUIScript.mainParent;
				totalCards[i].GetComponent<PurChaseCard>().SetOffset();
				totalCards[i].SetActive(true);
				index++;
			}
			else
			{
				totalCards[i].SetActive(false);
			}
		}
	}

	public List<Player> GetCurrentPlayerList(int typeIndex)
	{
		// Returns the manager's own tier list, not a copy; an index outside 0–2 yields a fresh
		// empty list.
		List<Player> tierList = new List<Player>();

		switch (typeIndex)
		{
            case 0:
                tierList = crystalPlayersList;
                break;
            case 1:
                tierList = goldPlayersList;
                break;
            case 2:
                tierList = legendsPlayersList;
                break;
        }

		return tierList;
	}

	//Update Player id in XML
	public void UpdatePlayerPurchaseInXml(int buyType)
	{
		// Reloads from disk first so the new contract is appended to what is saved rather than to
		// an older in-memory copy.
		LoadContractXml();

		int matchCount = 0;

		// Buy type 0 records a one-match contract; any other value records a 13-match one.
		if (buyType == 0)
		{
			matchCount = 1;
		}
		else
		{
			matchCount = 13;
		}

		List<ContractPlayer> peopleList = new List<ContractPlayer>();
		peopleList = contractPlayerListData.contractPlayerList.ToList();
		// Uses the id stored by UpdatePurchseUIData, so the panel must be filled before a buy; the
		// third argument is always 0 here.
		ContractPlayer newPerson = new ContractPlayer(purchaseUIPlayerId, matchCount, 0);
		peopleList.Add(newPerson);
		contractPlayerListData.contractPlayerList = peopleList.ToArray();

		contractPlayerListData.Save(GameMode_UI.contractXmlPath);
	}

	public void CardPurchasedReGenerate()
	{
		// Only the current tier's cards are destroyed; the others are reactivated and then hidden
		// again when the coroutine reselects the tier.
		for (int i = 0; i < totalCards.Length; i++)
		{
			if (totalCards[i].GetComponent<PurChaseCard>().typeIndex == playerPurchaseUIScript.currentTypeNum)
			{
				Destroy(totalCards[i]);
			}
			else
			{
				totalCards[i].SetActive(true);
			}
		}

		StartCoroutine(RecreateBuyTypeCard());
	}

	private IEnumerator RecreateBuyTypeCard()
	{
		// Unity applies Destroy at the end of the frame, so waiting keeps the destroyed cards out
		// of the tag search below.
		yield return new WaitForEndOfFrame();
		LoadContractXml();
		// Rereading and refiltering drop the player just bought before the tier's cards are
		// rebuilt.
		CheckContractPlayersAva();
		CreatePlayerCard(playerPurchaseUIScript.currentTypeNum, GetCurrentPlayerList(playerPurchaseUIScript.currentTypeNum));
		totalCards = GameObject.FindGameObjectsWithTag("Card");
		// Reselecting the tier lays out and shows its new cards and hides the rest, and the
		// purchase panel is then closed.
		playerPurchaseUIScript.PlayerTypesButs(playerPurchaseUIScript.currentTypeNum);
		playerPurchaseUIScript.PlayerPurchase_CancelBut();
	}
}
