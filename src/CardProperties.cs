/*
 * Shows one card type in the shop. Awake reads the stored count for cardType from PlayerPrefs,
 * finds its child objects by position, and shows either the count or the buy panel and hide
 * overlay when the count is 0. Children 0–3 are selection squares, 4 is the count panel with its
 * label, 5 the hide overlay and 6 the buy panel. Other code can call UpdateCurrentCardCount and
 * then UpdateCardUI after the stored count changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardProperties : MonoBehaviour
{
    public int cardType;
    public int currentCardCount;
    public int cardCashVal;
    public Text cashText;

    GameObject[] selectedsquareObjs;
    Text cardCountTxt;
    private GameObject buyNow;
    private GameObject cardCount;
	private GameObject cardHide;

    void Awake()
    {

        // The count must be read before InitialLoad, because CheckCardCountUI inside it uses the
        // count.
        UpdateCurrentCardCount(cardType);

        InitialLoad();

        UpdateCardUI();

        SetCardAmount();

    }

    void SetCardAmount()
    {
		// Card types 3 and 4 get no price text.
		if (cardType != 3 && cardType != 4)
		{
			cashText.text = "Buy for " + MathExtension.TextToCash(cardCashVal.ToString ());
		}
    }

    void InitialLoad()
    {
        selectedsquareObjs = new GameObject[4];

        for (int i = 0; i < 4; i++)
        {
            selectedsquareObjs[i] = transform.GetChild(i).gameObject;
        }

        cardCountTxt = transform.GetChild(4).transform.GetChild(0).GetComponent<Text>();

        cardCount = transform.GetChild(4).gameObject;

        buyNow = transform.GetChild(6).gameObject;

		cardHide = transform.GetChild (5).gameObject;

        SelectedSquareObjStatus(false);

        CheckCardCountUI();

    }

    public void SelectedSquareObjStatus(bool status)
    {
        for (int i = 0; i < selectedsquareObjs.Length; i++)
        {
            selectedsquareObjs[i].SetActive(status);
        }
    }

    public void UpdateCardUI()
    {
        CheckCardCountUI();

        cardCountTxt.text = currentCardCount.ToString();
    }

    void CheckCardCountUI()
    {
        if (currentCardCount > 0)
        {
            buyNow.SetActive(false);
            cardCount.SetActive(true);
            cardHide.SetActive(false);
        }
        else
        {
            buyNow.SetActive(true);
            cardCount.SetActive(false);
			cardHide.SetActive(true);
        }
    }


    /// <summary>
    /// Type indices 0–4 match the PlayerPrefs keys that CardPackManager writes; any other type
    /// leaves currentCardCount as it was.
    /// </summary>
    public void UpdateCurrentCardCount(int cardType)
    {
        if (cardType == 0)
        {
            currentCardCount = PlayerPrefs.GetInt("BattingCardCount");
        }
        else if (cardType == 1)
        {
            currentCardCount = PlayerPrefs.GetInt("BowlingCardCount");
        }
        else if (cardType == 2)
        {
            currentCardCount = PlayerPrefs.GetInt("EnergyCardCount");
        }
		else if(cardType == 3)
		{
            Debug.Log(PlayerPrefs.GetInt("BattingXpCardCount"));
            currentCardCount = PlayerPrefs.GetInt("BattingXpCardCount");
		}
		else if(cardType == 4)
		{
            Debug.Log(PlayerPrefs.GetInt("BowlingXpCardCount"));
            currentCardCount = PlayerPrefs.GetInt("BowlingXpCardCount");
		}
    }
}
