/*
 * Opens a bought card pack. It takes the bronze, silver or gold card counts, adds them to the
 * stored totals in PlayerPrefs, then spawns one card object per card type with a non-zero count at
 * the pack's position. CardMovement spreads the cards into a centred row, waits a second and
 * starts CardHide, which fades them through the material's _TransVal and destroys them. The pack
 * buttons stay off from CreateCards until CardHide finishes. Card type indices 0–4 follow the
 * order of cardNames, cardTextures and the keys in SetCardCountValues.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardPackManager : MonoBehaviour
{
    public GameObject cardPrefabs;
    public Sprite[] cardSprites;
    public Texture[] cardTextures;
    /// <summary>
    /// Set by other code; spawned cards become its children.
    /// </summary>
    [HideInInspector]
    public GameObject parent;
    public AnimationCurve cardMovementCurve;
    List<GameObject> cardsList;

    /*Bronze-0,Silver-1,Gold-2 */
    int[] packCard;

    int[] goldPackCard = 
    {
        //Contains the cardCount indexed with cardNames' enum fashion
           3,3,2,2,1 
    };
    int[] silverPackCard =
    {
           2,2,1,1,1
    };
    int[] bronzePackCard =
    {
           1,1,1,0,1
    };
    /// <summary>
    /// Display names by card type index.
    /// </summary>
    string[] cardNames = { "Batting", "Bowling" , "EneryCard" , "Batting SkillCard" , "Bowling SkilCard" };
    float cardWidthSize = 100;
    float cardGap = 50;

    public GameObject[] cardPackObj;
    Vector3 cardStartPos;
    public void CreateCards(int type)
    {
        cardsList = new List<GameObject>();	
        // A copy of the pack's counts, so the edits below leave the pack as it is for later purchases.
        packCard = (int[])currentSelectPack(type).Clone();
		// Skill cards are dropped when the stored power is 100. For gold with batting power 100,
		// {3,3,2,2,1} becomes {5,3,2,0,1}; bronze has no batting skill card, so nothing is added
		// there.
		packCard[3] = PlayerPrefs.GetInt("MyPlayerBatPow") == 100 ? 0 : packCard[3];
		packCard[4] = PlayerPrefs.GetInt("MyPlayerBowPow") == 100 ? 0 : packCard[4];
		// Dropped skill cards are given as batting or bowling cards instead.
		packCard[0] += packCard[3] == 0 ? currentSelectPack(type)[3] : 0;
		packCard[1] += packCard[4] == 0 ? currentSelectPack(type)[4] : 0;
        // The whole pack is added to the stored totals at once, before any animation.
        for (int i = 0; i < packCard.Length; i++)
        {
            SetCardCountValues(i,packCard[i]);
        }
        int count = 0;
        // cardPackObj is indexed by pack type, so its order must be bronze, silver, gold.
        cardStartPos = cardPackObj[type].GetComponent<RectTransform>().localPosition;
        for (int i = 0; i < packCard.Length; i++)
        {
            // A type with count 0 gets no card, so a card's position in cardsList can differ from
            // its card type index.
            if (packCard[i] != 0)
            {
                GameObject currentCard = Instantiate(cardPrefabs);
                cardsList.Add(currentCard);
                currentCard.transform.SetParent(parent.transform);
                currentCard.GetComponent<RectTransform>().localPosition = cardStartPos;
                count++;
                // Each card gets its own copy of the prefab's material, so it keeps its texture and
                // fades alone.
                currentCard.GetComponent<Image>().material = new Material(currentCard.GetComponent<Image>().material);
                currentCard.GetComponent<Image>().material.mainTexture = cardTextures[i];
                // The first child's label shows the count and the second child's label shows the
                // name.
                currentCard.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = packCard[i].ToString();
                currentCard.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = cardNames[i];
            }
        }
        StartCoroutine(CardMovement());
        ShopItemInteractableStatus(false);
    }

    IEnumerator CardMovement()
    {
        // Centres the row, e.g. 4 cards start at -225 with a 150 step.
        float startXPos = ((GetNumberOfCards(packCard) - 1) / 2f) * (cardWidthSize + cardGap) * -1;
        float interpolate = 0f;

        Vector3 startScale = new Vector3(0.5f, 0.5f, 0.5f);

        do
        {
            // interpolate grows by 1 per second, so the spread lasts about one second and ends at
            // y = 20 and full scale.
            interpolate += Time.deltaTime;
            for (int i = 0; i < cardsList.Count; i++)
            {
                RectTransform trans = cardsList[i].GetComponent<RectTransform>();
                trans.localPosition = Vector3.Lerp(cardStartPos, new Vector3(startXPos + (cardWidthSize + cardGap) * i, 20f, 0f), cardMovementCurve.Evaluate(interpolate));
                trans.localScale = Vector3.Lerp(startScale, Vector3.one, cardMovementCurve.Evaluate(interpolate));
            }

            yield return new WaitForEndOfFrame();
        }
        while (interpolate < 1f);

        // Cards stay in the row for one second before they fade.
        yield return new WaitForSeconds(1f);

        StartCoroutine(CardHide());
    }

    IEnumerator CardHide()
    {
        float acc = 0f;
        float speed = .8f;

        do
        {
            // At speed 0.8 the fade lasts 1.25 seconds, and _TransVal falls from 1 to 0.
            acc += Time.deltaTime * speed;
            acc = Mathf.Clamp01(acc);
            for (int i = 0; i < cardsList.Count; i++)
            {
                Material mat = cardsList[i].GetComponent<Image>().material;
                mat.SetFloat("_TransVal", 1f - acc);
            }
            yield return new WaitForEndOfFrame();
        }
        while (acc < 1f);
        for (int i = 0; i < cardsList.Count; i++)
        {
            Destroy(cardsList[i]);
        }
        ShopItemInteractableStatus(true);
    }

    /// <summary>
    /// Returns the pack's own array, not a copy, which is why CreateCards clones it. Type 0 is
    /// bronze, 1 silver and 2 gold; any other value gives a new all-zero array of five.
    /// </summary>
    int[] currentSelectPack(int type)
    {
        int[] currentSelectPack = new int[5];
        if (type == 0)
        {
            currentSelectPack = bronzePackCard;
        }
        else if (type == 1)
        {
            currentSelectPack = silverPackCard;
        }
        else if (type == 2)
        {
            currentSelectPack = goldPackCard;
        }

        return currentSelectPack;
    }

    /// <summary>
    /// Counts the card types with a non-zero count; CardMovement uses this to centre the row.
    /// </summary>
    int GetNumberOfCards(int[] packCards)
    {
        int count = 0;
        for (int i = 0; i < packCards.Length; i++)
        {
            if(packCards[i]!=0)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Sets the card count values.
    /// </summary>
    /// <param name="cardType">Card type.</param>
    /// <param name="count">Count.</param>
    void SetCardCountValues(int cardType, int count)
    {
        // Adds count to the stored total for the type's key; an absent key counts as 0, and a type
        // outside 0–4 changes nothing.
        if(cardType == 0)
        {
            PlayerPrefs.SetInt("BattingCardCount", PlayerPrefs.GetInt("BattingCardCount") + count);
        }
        else if(cardType == 1)
        {
            PlayerPrefs.SetInt("BowlingCardCount", PlayerPrefs.GetInt("BowlingCardCount") + count);
        }
        else if(cardType == 2)
        {
			PlayerPrefs.SetInt ("EnergyCardCount", PlayerPrefs.GetInt ("EnergyCardCount") + count);
        }
		else if(cardType == 3)
		{
			PlayerPrefs.SetInt ("BattingXpCardCount", PlayerPrefs.GetInt ("BattingXpCardCount") + count);
		}
		else if(cardType == 4)
		{
			PlayerPrefs.SetInt ("BowlingXpCardCount", PlayerPrefs.GetInt ("BowlingXpCardCount") + count);
		}
    }

    /// <summary>
    /// Turns all pack buttons on or off together.
    /// </summary>
    void ShopItemInteractableStatus(bool status)
    {
        for (int i = 0; i < cardPackObj.Length; i++)
        {
            cardPackObj[i].GetComponent<Button>().interactable = status;
        }
    }
}
