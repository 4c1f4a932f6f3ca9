/*
 * Shows the saved Cash value on a label. When on a button, it opens the Shop scene after storing
 * the current scene's name in a static field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TotalCashShop : MonoBehaviour
{
    public static string totalCashPrev_SceneName;

    public Text cashText;

    void Start()
    {
        if (GetComponent<Button>())
        {
            GetComponent<Button>().onClick.AddListener(TotalCashShopBut);
            cashText = transform.GetComponentsInChildren<Text>()[0];
        }
        UpdateTxt();
    }

    void Update()
    {
        // Reformats the label every frame, feeding each previous result back in.
        cashText.text = MathExtension.TextToCash(cashText.text);
    }

    public void UpdateTxt()
    {
        cashText.text = PlayerPrefs.GetInt("Cash").ToString();
    }

    public void TotalCashShopBut()
    {
        totalCashPrev_SceneName = SceneManager.GetActiveScene().name;
        SceneLoad.LoadMethod("Shop", this);
    }
}
