/*
 * Runs the stadium screen. Each venue in venueList has a button; picking one shows its picture
 * from the sprites loaded from Resources and either a Buy option with the fixed price or a Select
 * option. PlayerPrefs holds ownership as "StadiumNo" plus the index set to 1, the venue in use as
 * "CurrentStadium", and money as "Cash". Buying deducts 50000 and selecting moves the " (In-Use)"
 * label. Index i ties together button i, venueList[i], stadiumList[i] and that ownership key.
 */
using UnityEngine;
using UnityEngine.UI;

public class StadiumUI : MonoBehaviour
{
    public void Awake()
    {
        // Unset PlayerPrefs keys read as 0, so with no saved data the cash shows 0 and venue 0 is
        // the one in use.
        this.totalCashTxt.text = PlayerPrefs.GetInt("Cash").ToString();
        this.stadiumRate = 50000;
        this.priceText = this.price.transform.GetChild(1).GetComponent<Text>();
        // Sprites must load before LoadCurrentStadiumData reads stadiumList by index. They are
        // matched to venues by load order.
        this.LoadStadiumSprites();
        // Writes the venue names onto the buttons, so there must be no more buttons than venues.
        for (int i = 0; i < this.statiumButList.Length; i++)
        {
            this.statiumButList[i].transform.GetChild(0).GetComponent<Text>().text = StadiumUI.venueList[i];
        }
        this.DefaultLoad();
        this.LoadCurrentStadiumData();
        this.SelectedStadiumUpdate(PlayerPrefs.GetInt("CurrentStadium"));
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.BackBut();
        }
    }

    /// <summary>
    /// Returns the previously selected button to butColor with white text and highlights the new
    /// one with black text. It then shows the new venue's picture and refreshes the buy and select
    /// controls.
    /// </summary>
    public void StatiumNameBut(int index)
    {
        this.statiumButList[this.currentSelect].GetComponent<Image>().color = this.butColor;
        this.statiumButList[this.currentSelect].transform.GetChild(0).GetComponent<Text>().color = new Color(255f, 255f, 255f, 255f);
        this.statiumButList[index].GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
        this.statiumButList[index].transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 0f, 0f, 255f);
        this.stadiumImg.sprite = this.stadiumList[index];
        this.currentSelect = index;
        this.UpdateUIStatus(index);
    }


    /// <summary>
    /// For an owned venue, hides buy, lock and price, and shows Select only when the venue isn't
    /// already in use. For an unowned venue, shows buy, lock and the formatted price. The button's
    /// child 1 is shown only for unowned venues.
    /// </summary>
    private void UpdateUIStatus(int index)
    {
        if (PlayerPrefs.GetInt("StadiumNo" + index.ToString()) == 1)
        {
            this.buy.SetActive(false);
            if (index != PlayerPrefs.GetInt("CurrentStadium"))
            {
                this.select.SetActive(true);
            }
            else
            {
                this.select.SetActive(false);
            }
            this.lockImg.SetActive(false);
            this.price.SetActive(false);
            this.statiumButList[index].transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            this.select.SetActive(false);
            this.buy.SetActive(true);
            this.lockImg.SetActive(true);
            this.price.SetActive(true);
            this.priceText.text = MathExtension.TextToCash(this.stadiumRate.ToString());
            this.statiumButList[index].transform.GetChild(1).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// With enough cash, the venue is marked owned, the controls refresh and the price is deducted.
    /// Otherwise every button is disabled and a popup shows the shortfall: with 32000 cash it shows
    /// "Need" followed by 18000 formatted by TextToCash.
    /// </summary>
    public void BuyBut()
    {
        if (PlayerPrefs.GetInt("Cash") >= this.stadiumRate)
        {
            Debug.Log("Purchased SuceesFul");
            PlayerPrefs.SetInt("StadiumNo" + this.currentSelect.ToString(), 1);
            this.UpdateUIStatus(this.currentSelect);
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - this.stadiumRate);
            this.totalCashTxt.text = PlayerPrefs.GetInt("Cash").ToString();
            return;
        }
        this.AllButInteractableStatus(false);
        this.noCashUI.SetActive(true);
        this.remainCashTxt.text = "Need " + MathExtension.TextToCash((this.stadiumRate - PlayerPrefs.GetInt("Cash")).ToString());
    }

    /// <summary>
    /// Closes the shortfall popup and turns the buttons back on.
    /// </summary>
    public void NoCashCancelBut()
    {
        this.noCashUI.SetActive(false);
        this.AllButInteractableStatus(true);
    }

    private void AllButInteractableStatus(bool status)
    {
        for (int i = 0; i < this.statiumButList.Length; i++)
        {
            this.statiumButList[i].GetComponent<Button>().interactable = status;
        }
        this.buy.GetComponent<Button>().interactable = status;
        this.select.GetComponent<Button>().interactable = status;
    }

    /// <summary>
    /// Rewrites the old in-use button with its plain venue name to drop the suffix and saves the
    /// new current index. It then adds the suffix to the new button and refreshes the controls,
    /// which hides Select for it.
    /// </summary>
    public void SelectBut()
    {
        this.statiumButList[PlayerPrefs.GetInt("CurrentStadium")].transform.GetChild(0).GetComponent<Text>().text = StadiumUI.venueList[PlayerPrefs.GetInt("CurrentStadium")];
        PlayerPrefs.SetInt("CurrentStadium", this.currentSelect);
        this.SelectedStadiumUpdate(PlayerPrefs.GetInt("CurrentStadium"));
        this.UpdateUIStatus(PlayerPrefs.GetInt("CurrentStadium"));
    }

    private void LoadStadiumSprites()
    {
        object[] loadedSprites = Resources.LoadAll("Textures/Stadium_Top", typeof(Sprite));
        this.stadiumList = new Sprite[loadedSprites.Length];
        for (int i = 0; i < loadedSprites.Length; i++)
        {
            this.stadiumList[i] = (Sprite)loadedSprites[i];
        }
    }

    private void SelectedStadiumUpdate(int index)
    {
        this.statiumButList[index].transform.GetChild(0).GetComponent<Text>().text = StadiumUI.venueList[index] + " (In-Use)";
    }

    private void LoadCurrentStadiumData()
    {
        this.currentSelect = PlayerPrefs.GetInt("CurrentStadium");
        this.statiumButList[this.currentSelect].GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
        this.statiumButList[this.currentSelect].transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 0f, 0f, 255f);
        this.stadiumImg.sprite = this.stadiumList[PlayerPrefs.GetInt("CurrentStadium")];
        this.UpdateUIStatus(this.currentSelect);
    }

    /// <summary>
    /// Shows child 1 on each button whose ownership key is still 0 and hides it on the others.
    /// </summary>
    private void DefaultLoad()
    {
        for (int i = 0; i < this.statiumButList.Length; i++)
        {
            if (PlayerPrefs.GetInt("StadiumNo" + i.ToString()) == 0)
            {
                this.statiumButList[i].transform.GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                this.statiumButList[i].transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Game mode 0 returns to the main menu; any other mode goes to friendly team selection.
    /// </summary>
    public void BackBut()
    {
        if (GameMode_UI.gameMode == 0)
        {
            SceneLoad.LoadMethod("MainMenu", this);
            return;
        }
        SceneLoad.LoadMethod("FriendlyTeamSelect", this);
    }

    public void ShopBut()
    {
        TotalCashShop.totalCashPrev_SceneName = "stadium";
        SceneLoad.LoadMethod("Shop", this);
    }

    private int stadiumRate;

    public GameObject[] statiumButList;

    public GameObject buy;

    public GameObject select;

    public GameObject lockImg;

    public GameObject price;

    private Text priceText;

    public Image stadiumImg;

    /// <summary>
    /// Venue names in button order; SelectedStadiumUpdate appends " (In-Use)" to the one in use.
    /// </summary>
    public static string[] venueList = new string[]
    {
        "Chennai",
        "Bangalore",
        "Rajasthan",
        "Hyderabad",
        "Mumbai",
        "Pune",
        "Kolkata",
        "Delhi",
        "Punjab",
        "Gujarat"
    };

    private int currentSelect;

    private Sprite[] stadiumList;

    public Color butColor;

    public GameObject noCashUI;

    public Text remainCashTxt;

    public Text totalCashTxt;
}
