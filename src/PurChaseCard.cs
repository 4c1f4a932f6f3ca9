using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player card that opens the shared purchase panel when tapped and follows its parent's on-screen
/// position.
/// </summary>
public class PurChaseCard : MonoBehaviour
{
    PlayerPurchaseManager pm;
    PlayerPurchaseUI purchseUIScript;
    public GameObject mainParent;
    public Vector3 offset;
    public int typeIndex;
    public int index;
    public int[] playerRates;
    // Start is called before the first frame update
    void Start()
    {
        pm = FindObjectOfType<PlayerPurchaseManager>();
        // The Button is added at runtime, so the prefab must not already have one; a second one
        // would not get this listener.
        gameObject.AddComponent<Button>();
        GetComponent<Button>().onClick.AddListener(ShowPurchaseUI);
        purchseUIScript = FindObjectOfType<PlayerPurchaseUI>();
    }

    void ShowPurchaseUI()
    {
        purchseUIScript.ButtonInteractableStatus(false);
        purchseUIScript.playerPurchaseUI.transform.SetAsLastSibling();
        purchseUIScript.playerPurchaseUI.SetActive(true);
        
        // Game mode 1 shows a single centred buy button; other modes show all buy buttons spread
        // out from the centre.
        if (GameMode_UI.gameMode == (int)GameType.FriendlyMatch)
        {
            purchseUIScript.buyButtons[0].GetComponent<RectTransform>().localPosition = new Vector3(0f, purchseUIScript.buyButtons[0].GetComponent<RectTransform>().localPosition.y, 0f);
            purchseUIScript.buyButtons[1].SetActive(false);
        }
        else
        {
            int buttonPosValue = -1;
            for (int i = 0; i < purchseUIScript.buyButtons.Length; i++)
            {
                purchseUIScript.buyButtons[i].SetActive(true);
                purchseUIScript.buyButtons[i].GetComponent<RectTransform>().localPosition = new Vector3(
                                                                                            purchseUIScript.buyButtonPosDiff * buttonPosValue,
                        purchseUIScript.buyButtons[i].GetComponent<RectTransform>().localPosition.y, 0f);
                // The first button sits at -buyButtonPosDiff and every later one at
                // +buyButtonPosDiff, which only lays out correctly with two buttons.
                buttonPosValue = 1;
            }
        }
        purchseUIScript.playerPurchaseUI.transform.GetChild(3).GetComponent<Image>().color = pm.cardColors[typeIndex];
        purchseUIScript.UpdatePurchseUIData(index, playerRates);
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<RectTransform>().position = mainParent.GetComponent<RectTransform>().position + offset;
    }

    /// <summary>
    /// Stores the current gap to mainParent; Update then re-applies it every frame.
    /// </summary>
    public void SetOffset()
    {
        offset = GetComponent<RectTransform>().position - mainParent.GetComponent<RectTransform>().position;
    }
}
