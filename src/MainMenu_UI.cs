/*
 * Runs the main menu. It caps the saved cash and shows it, and on Android it turns the first
 * corner button into Quit and the second into Rate It. Escape and the Quit button open a
 * confirmation panel. The other buttons load scenes through SceneLoad.LoadMethod or open store or
 * web links. While the panel is open, the buttons in quitCanVasButs are made non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu_UI : MonoBehaviour
{
    public Text totalCashTxt;
    public GameObject rateITBut;
    public GameObject followUsBut;
    public Sprite rateItImg;
    public Sprite quitImg;

    public GameObject QuitCanVasUI;
    public Button[] quitCanVasButs;
    public string appAndroidURL;
    public string appIosURL;

    int maxCash;
    // Use this for initialization
    void Awake()
    {
        // Entering the menu resets the mode to 0, which other scenes read.
        GameMode_UI.gameMode = 0;
        // Saved cash above 9999999 is cut down to it before anything displays it.
        maxCash = 9999999;

        if (PlayerPrefs.GetInt("Cash") > maxCash)
        {
            PlayerPrefs.SetInt("Cash", maxCash);
        }
    }

    void Start()
    {
        totalCashTxt.text = PlayerPrefs.GetInt("Cash").ToString();
        totalCashTxt.text = MathExtension.TextToCash(totalCashTxt.text);

        // On Android the two buttons get new icons, labels and listeners, so each does what its
        // new label says.
        if (Application.platform == RuntimePlatform.Android)
        {
            rateITBut.transform.GetChild(0).GetComponent<Image>().sprite = quitImg;
            rateITBut.transform.GetChild(1).GetComponent<Text>().text = "Quit";

            followUsBut.transform.GetChild(0).GetComponent<Image>().sprite = rateItImg;
            followUsBut.transform.GetChild(1).GetComponent<Text>().text = "Rate It";

            // Listeners are added in code, so the Inspector wiring for these buttons should not
            // also call them.
            rateITBut.GetComponent<Button>().onClick.AddListener(QuitBut);
            followUsBut.GetComponent<Button>().onClick.AddListener(RateItBut);


        }
        else
        {
            rateITBut.GetComponent<Button>().onClick.AddListener(RateItBut);
            followUsBut.GetComponent<Button>().onClick.AddListener(FollowUsBut);
        }

    }

    private void Update()
    {
        // Escape opens the quit confirmation and does not exit at once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitBut();
        }
    }

    public void QuitCancelBut()
    {
        QuitCanVasUI.SetActive(false);
        // Re-enables the menu buttons blocked while the panel was open.
        QuitCanVasButStatus(true);
    }

    public void QuitOkBut()
    {
        Application.Quit();
    }

    void QuitBut()
    {
        QuitCanVasUI.SetActive(true);
        // Blocks the listed buttons so the menu behind the panel cannot be clicked.
        QuitCanVasButStatus(false);
    }


    public void QuickPlayBut()
    {
        SceneLoad.LoadMethod("GameMode", this);
    }

    public void CustomizeAndUpgradeBut()
    {
        SceneLoad.LoadMethod("Customize", this);
    }

    public void SquadNameEdidBut()
    {
        SceneLoad.LoadMethod("SquadEditName", this);
    }

    public void FollowUsBut()
    {
        Application.OpenURL("https://www.facebook.com/example.studio.page/");
    }

    public void HelpBut()
    {
        SceneLoad.LoadMethod("Help", this);
    }

    public void StatsBut()
    {
        SceneLoad.LoadMethod("Stats", this);
    }

    public void CreditsBut()
    {
        SceneLoad.LoadMethod("Credits", this);
    }

    public void SettingsBut()
    {
        SceneLoad.LoadMethod("Settings", this);
    }

    public void StadiumBut()
    {
        SceneLoad.LoadMethod("stadium", this);
    }

    /// <summary>
    /// Chooses the store link for the current platform; all non-Android platforms use appIosURL.
    /// </summary>
    public void RateItBut()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(appAndroidURL);
        }
        else
        {
            Application.OpenURL(appIosURL);
        }
    }

    public void ShopBut()
    {
        // Stores the current scene name so the shop knows which scene it came from.
        TotalCashShop.totalCashPrev_SceneName = SceneManager.GetActiveScene().name;
        SceneLoad.LoadMethod("Shop", this);
    }

    void QuitCanVasButStatus(bool status)
    {
        for (int i = 0; i < quitCanVasButs.Length; i++)
        {
            quitCanVasButs[i].interactable = status;
        }
    }

}
