/*
 * Shows the player's cash and the store's prices, starts purchases through UM_InAppPurchaseManager
 * and applies each completed purchase. Start connects to billing, and on success InappRateShow
 * writes each product's price into the label at the same index as its id in ProductIds.
 * Purchase_Inapp subscribes the finish handler just before buying. That handler consumes the
 * product, then either builds a card pack (indexes 0–2) or adds cash (indexes 3–5) and plays the
 * CashGain counter, which ends by reloading the Shop scene. ProductIds and inappRateTxt are read
 * at indexes 0 to 5, in the same order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Inapp : MonoBehaviour
{

    /// <summary>
    /// Store product ids; the position of an id decides both which price label it fills and which
    /// reward a purchase of it grants.
    /// </summary>
    public string[] ProductIds;
    public Text totalCashText;
    public Text[] inappRateTxt;
    public AnimationCurve cashCurve;

    /// <summary>
    /// Balance just before a cash purchase; CashGain counts up from here.
    /// </summary>
    private int starOld;
    /// <summary>
    /// Single coroutine instance, started by the purchase handler and replaced at the end of
    /// CashGain.
    /// </summary>
    private IEnumerator cashIncrease;
    private CardPackManager cardPackManager;
    /// <summary>
    /// Base cash pack size; indexes 3, 4 and 5 grant 1x, 3x and 6x, i.e. 50000, 150000 and 300000.
    /// </summary>
    private int bronzeCashAmount;

    // Use this for initialization
    void Start()
    {
        totalCashText.text = PlayerPrefs.GetInt("Cash").ToString();
        totalCashText.text = MathExtension.TextToCash(totalCashText.text);
        bronzeCashAmount = 50000;
        cardPackManager = FindObjectOfType<CardPackManager>();
        // The handler removes itself after the first connection result, so it runs once per Start.
        UM_InAppPurchaseManager.Client.OnServiceConnected += OnBillingConnectFinishedAction;
        UM_InAppPurchaseManager.Client.Connect();

        // Creates the enumerator now so a purchase can start it without building one.
        cashIncrease = CashGain();
    }

    void OnBillingConnectFinishedAction(UM_BillingConnectionResult result)
    {
        // Unsubscribes first so a later reconnect does not fire this handler again.
        UM_InAppPurchaseManager.Client.OnServiceConnected -= OnBillingConnectFinishedAction;
        if (result.isSuccess)
        {
            Debug.Log("Connected");
            InappRateShow();
        }
        else
        {
            Debug.Log(result.message);
        }

    }

    void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
    {
        // Each purchase subscribes anew in Purchase_Inapp, so the handler removes itself to keep
        // one subscription per purchase.
        UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
        Debug.Log("On Purchase Flow");
        if (result.isSuccess)
        {
            Debug.Log(result.product);
            // Consuming lets the same product be bought again.
            UM_InAppPurchaseManager.Client.Consume(result.product.id);
            // Snapshot taken before cash is added, so CashGain animates old to new; e.g. 1000 plus
            // index 4 animates 1000 to 151000.
            starOld = PlayerPrefs.GetInt("Cash");
            // Any successful purchase sets NoAds, which InterstitialsAd checks before requesting
            // ads.
            PlayerPrefs.SetInt("NoAds", 1);
            Debug.Log(result.product);
            if (result.product.id.Equals(ProductIds[0]))
            {
                // Indexes 0–2 grant card packs built by the scene's CardPackManager instead of
                // cash.
                cardPackManager.CreateCards(0);
            }
            else if (result.product.id.Equals(ProductIds[1]))
            {
                cardPackManager.CreateCards(1);
            }
            else if (result.product.id.Equals(ProductIds[2]))
            {
                cardPackManager.CreateCards(2);
            }
            else if (result.product.id.Equals(ProductIds[3]))
            {
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + bronzeCashAmount);
                StartCoroutine(cashIncrease);
                Debug.Log("70");
            }
            else if (result.product.id.Equals(ProductIds[4]))
            {
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + bronzeCashAmount * 3);
                  StartCoroutine(cashIncrease);
                Debug.Log("140");
            }
            else if (result.product.id.Equals(ProductIds[5]))
            {
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + bronzeCashAmount * 6);
                StartCoroutine(cashIncrease);
                Debug.Log("210");
            }
        }
        else
        {
        }
    }

    public void Purchase_Inapp(int id)
    {
        // Subscribed before Purchase so the finish callback is caught.
        UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
        UM_InAppPurchaseManager.Client.Purchase(ProductIds[id]);
    }

    public IEnumerator CashGain()
    {
        // Progress grows by 0.5 per second, so the count-up takes about two seconds before the
        // curve is applied.
        float acc = 0.5f;
        float interPolate = 0;

        do
        {
            interPolate += acc * Time.deltaTime;
            // Mathf.Lerp clamps its factor, so the last frame shows the full new balance even if
            // interPolate passes 1.
            totalCashText.text = Mathf.RoundToInt(Mathf.Lerp(starOld, PlayerPrefs.GetInt("Cash"), cashCurve.Evaluate(interPolate))).ToString();

            totalCashText.text = MathExtension.TextToCash(totalCashText.text);

            yield return new WaitForEndOfFrame();
        } while (interPolate < 1);

        // A finished enumerator cannot run again, so a fresh one is stored before leaving.
        cashIncrease = CashGain();
        SceneManager.LoadScene("Shop");

    }

    void InappRateShow()
    {
        // Products with ids not in ProductIds are skipped, and their labels keep their text.
        foreach (var product in UM_InAppPurchaseManager.InAppProducts)
        {
            if (product.id.Equals(ProductIds[0]))
            {
                inappRateTxt[0].text = product.CurrencyCode + " " + product.ActualPrice;
            }
            else if (product.id.Equals(ProductIds[1]))
            {
                inappRateTxt[1].text = product.CurrencyCode + " " + product.ActualPrice;
            }
            else if (product.id.Equals(ProductIds[2]))
            {
                inappRateTxt[2].text = product.CurrencyCode + " " + product.ActualPrice;
            }
            else if (product.id.Equals(ProductIds[3]))
            {
                Debug.Log(ProductIds[3]);
                inappRateTxt[3].text = product.CurrencyCode + " " + product.ActualPrice;
            }
            else if (product.id.Equals(ProductIds[4]))
            {
                inappRateTxt[4].text = product.CurrencyCode + " " + product.ActualPrice;
            }
            else if (product.id.Equals(ProductIds[5]))
            {
                inappRateTxt[5].text = product.CurrencyCode + " " + product.ActualPrice;
            }
        }
    }
}
