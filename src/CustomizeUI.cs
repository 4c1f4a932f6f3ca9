/*
 * Player customization screen. On Start it reads the saved name, batting hand, bowling type and
 * skin color from PlayerPrefs and puts them into the input fields, toggles, dropdown and skin
 * images. BacKBut writes the edited values back under the same keys and loads MainMenu only when
 * the Tutorial flag is 1. The two name fields share a combined letter budget, so each field's
 * character limit depends on the other field's current length.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomizeUI :MonoBehaviour {


    public InputField firstNameInputField;
    public InputField lastNameInputField;
    /// <summary>
    /// Cached text lengths of the two name fields, used to work out the other field's character
    /// limit.
    /// </summary>
    int lastNameTextCount;
    int firstNameTextCount;
    public Toggle rightToggle;
    public Toggle leftToggle;
    public Image[] playerSkinImages ;
    public Dropdown bowlingTypeDropdown;
    ColorAttribute colorAttri;
    /// <summary>
    /// Combined letter budget for first plus last name.
    /// </summary>
    int maxLettersPerName;
    string[] playerNames;
	int battingTypeIndex;
	string[] bowlingTypeList=new string[]{"Fast Seam","Fast Leg Swing","Fast Off Swing", "Medium Fast", "Off Spin", "Leg Spin"};
	string[] battingTypeList=new string[]{"Right Handed","Left Handed"};
    int skinIndex;
    public GameObject backBut, okBut;
    public GameObject[] skinSelected;
    void Start () 
	{
        maxLettersPerName = 20;
        colorAttri =FindObjectOfType<ColorAttribute>();
        playerNames = new string[2];
        // Must run after colorAttri is found, because the lookup reads colorAttri.skinNames.
        skinIndex = GetCurrentPlayerSkinIndex();
        ColorButActiveSelected(skinIndex);
        ColorChangeBut(skinIndex);
        SetInitialBattingType();
        SetInitialBowlingType();
        // Replaces the two-element array made above; the saved name needs at least one space so
        // that playerNames[1] exists, and only the first two words are shown.
        playerNames = PlayerPrefs.GetString("MyPlayerName").Split(new string[]{" "}, System.StringSplitOptions.None);
        firstNameInputField.text = playerNames[0];
        lastNameInputField.text = playerNames[1];
        lastNameTextCount = lastNameInputField.text.Length;
        firstNameTextCount = firstNameInputField.text.Length;
        // Example with a saved name of "John Smith": the first limit is 20-5-1=14, and the last
        // limit is min(20-4, 12)+1=13.
        firstNameInputField.characterLimit = maxLettersPerName - lastNameTextCount-1;
        lastNameInputField.characterLimit = SetLastNameLimit(maxLettersPerName - firstNameTextCount) + 1;

    }

   /// <summary>
   /// Caps the value at 12, so 16 gives 12 and 9 gives 9.
   /// </summary>
   int SetLastNameLimit(int value)
    {
        int result;
        if (value > 12)
        {
            result = 12;
        }
        else
        {
            result = value;
        }
        return result;
    }

    void Update () 
	{
		// Escape saves and leaves only once the tutorial flag is set; otherwise the key does
		// nothing.
		if (Input.GetKeyDown(KeyCode.Escape)&&PlayerPrefs.GetInt("Tutorial")==1)
		{
			BacKBut();
		}
	}
	
     /// <summary>
     /// Called with a skin index: it stores the index, highlights the matching button and tints
     /// every skin image; the index must be within colorAttri.skinColor.
     /// </summary>
     public void ColorChangeBut(int colorIndex) 
	{
        skinIndex = colorIndex;
        ColorButActiveSelected(skinIndex);
        for (int i = 0; i < playerSkinImages.Length; i++)
        {
            playerSkinImages[i].color = colorAttri.skinColor[colorIndex];
        }
	}

    /// <summary>
    /// Reads the toggles first so battingTypeIndex reflects the current UI. An empty name field
    /// falls back to the part loaded in Start, so a name part is never saved empty.
    /// </summary>
    public void BacKBut()
    {
        GetBattingTypeActiveToggle();
        string firstname = null;
		string lastname=null;
        	Debug.Log(battingTypeList[battingTypeIndex]);
        PlayerPrefs.SetString("MyPlayerBattingType",battingTypeList[battingTypeIndex]);
        if (firstNameInputField.text.Length == 0)
        {
            firstname = playerNames[0];
        }
        else
        {
            firstname = firstNameInputField.text;

        }
        if (lastNameInputField.text.Length == 0)
        {
            lastname = playerNames[1];
        }
        else
        {
            lastname = lastNameInputField.text;
        }
		
        PlayerPrefs.SetString("MyPlayerName", firstname +" "+lastname);
        // The dropdown's option order must match bowlingTypeList, because its value is used
        // directly as the index.
        PlayerPrefs.SetString("MyPlayerBowlingType", bowlingTypeList[bowlingTypeDropdown.value]);

        PlayerPrefs.SetString("MyPlayerSkinColor",colorAttri.skinNames[skinIndex]);
        // Values are saved in every case, but the scene changes only when Tutorial is 1.
        if (PlayerPrefs.GetInt("Tutorial") == 1)
        {
         
            SceneLoad.LoadMethod("MainMenu", this);
        }
    }

    /// <summary>
    /// Recomputes both limits from the current lengths; the first field uses the last name length
    /// cached at the previous call. Example: with the first name "Alexander" (9 letters) the last
    /// name limit is min(11, 12) = 11.
    /// </summary>
    public void TextLimitSet()
    {

        firstNameInputField.characterLimit = maxLettersPerName - lastNameTextCount;
        firstNameTextCount = firstNameInputField.text.Length;
        lastNameInputField.characterLimit = (maxLettersPerName - firstNameTextCount) > 12 ? 12 : maxLettersPerName - firstNameTextCount;
        lastNameTextCount = lastNameInputField.text.Length;
    }

	/// <summary>
	/// If neither toggle is on, battingTypeIndex keeps its previous value, which starts at 0 (right
	/// handed).
	/// </summary>
	void GetBattingTypeActiveToggle(){
		if (rightToggle.isOn) {
			battingTypeIndex = 0;
		} 
		else if(leftToggle.isOn)
		{
			battingTypeIndex = 1;
		}
		
	}
	   /// <summary>
	   /// Returns 0 ("Pearl Light") when the saved skin name matches no entry.
	   /// </summary>
	   int GetCurrentPlayerSkinIndex()
    {
        int index = 0;
        for (int i = 0; i < colorAttri.skinNames.Length; i++)
        {
            if (colorAttri.skinNames[i].Equals(PlayerPrefs.GetString("MyPlayerSkinColor")))
            {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Any saved value other than "Left Handed", including none, selects right handed.
    /// </summary>
    void SetInitialBattingType()
    {
        if (PlayerPrefs.GetString("MyPlayerBattingType").Equals(battingTypeList[1]))
        {
            leftToggle.isOn = true;
			rightToggle.isOn=false;
        }
        else
        {
			rightToggle.isOn = true;
			leftToggle.isOn=false;
        }
    }
    /// <summary>
    /// If no entry matches, the dropdown keeps its current value.
    /// </summary>
    void SetInitialBowlingType()
    {
        for (int i = 0; i < bowlingTypeList.Length; i++)
        {
            if (bowlingTypeList[i].Equals(PlayerPrefs.GetString("MyPlayerBowlingType")))
            {
                bowlingTypeDropdown.value = i;
                break;
            }
        }
    }

    /// <summary>
    /// The first child of each skin button is its selection marker; only the marker at id is shown,
    /// and none is shown when id is out of range.
    /// </summary>
    void ColorButActiveSelected(int id)
    {
        for (int i = 0; i < skinSelected.Length; i++)
        {
            if (i == id)
            {
                skinSelected[i].transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                skinSelected[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
	
}
