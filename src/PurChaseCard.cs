/*
 * Makes a player card clickable so it opens the shared purchase panel with this card's data, and
 * pins the card to a parent object at a fixed offset every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurChaseCard : MonoBehaviour
{
    PlayerPurchaseManager pm;
    PlayerPurchaseUI purchaseUIScript;
    public GameObject mainParent;
    public Vector3 offset;
    public int typeIndex;
    public int index;
    public int[] playerRates;
    // Start is called before the first frame update
    void Start()
    {
        pm = FindObjectOfType<PlayerPurchaseManager>();
        // The Button is added at runtime so the click handler can be registered right after.
        gameObject.AddComponent<Button>();
        GetComponent<Button>().onClick.AddListener(ShowPurchaseUI);
        purchaseUIScript = FindObjectOfType<PlayerPurchaseUI>();
    }

    /// <summary>
    /// Passes false to ButtonInteractableStatus, brings the panel to the front, lays out the buy
    /// buttons, tints the panel and fills it with this card's index and rates.
    /// </summary>
    void ShowPurchaseUI()
    {
        purchaseUIScript.ButtonInteractableStatus(false);
        purchaseUIScript.playerPurchaseUI.transform.SetAsLastSibling();
        purchaseUIScript.playerPurchaseUI.SetActive(true);
        
        // Friendly matches show only the first buy button, centred. Other modes show all of them,
        // with the first at -buyButtonPosDiff and the rest at +buyButtonPosDiff.
        if (GameMode_UI.gameMode == (int)GameType.FriendlyMatch)
        {
            purchaseUIScript.buyButtons[0].GetComponent<RectTransform>().localPosition = new Vector3(0f, purchaseUIScript.buyButtons[0].GetComponent<RectTransform>().localPosition.y, 0f);
            purchaseUIScript.buyButtons[1].SetActive(false);
        }
        else
        {
            int buttonPosValue = -1;
            for (int i = 0; i < purchaseUIScript.buyButtons.Length; i++)
            {
                purchaseUIScript.buyButtons[i].SetActive(true);
                purchaseUIScript.buyButtons[i].GetComponent<RectTransform>().localPosition = new Vector3(
                                                                                            purchaseUIScript.buyButtonPosDiff * buttonPosValue,
                        purchaseUIScript.buyButtons[i].GetComponent<RectTransform>().localPosition.y, 0f);
                buttonPosValue = 1;
            }
        }
        // Child 3 of the panel takes the colour for this card's typeIndex.
        purchaseUIScript.playerPurchaseUI.transform.GetChild(3).GetComponent<Image>().color = pm.cardColors[typeIndex];
        purchaseUIScript.UpdatePurchseUIData(index, playerRates);
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<RectTransform>().position = mainParent.GetComponent<RectTransform>().position + offset;
    }

    /// <summary>
    /// Records the current gap to mainParent. Update reapplies the offset every frame, so call this
    /// after placing the card, or the card snaps back to the old offset.
    /// </summary>
    public void SetOffset()
    {
        offset = GetComponent<RectTransform>().position - mainParent.GetComponent<RectTransform>().position;
    }
}
