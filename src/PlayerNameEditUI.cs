using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Team roster screen where each player's display name can be split into first and last names and
/// edited.
/// </summary>
public class PlayerNameEditUI : MonoBehaviour {

	public GameObject batsman;
	public GameObject bowler;
	public GameObject allRounder;
	public Dropdown teamDropDown;
	public GameObject nameEditUI;
	public InputField firstNameInputField;
	public InputField lastNameInputField;
	private PlayerNameEditManager nameEditManager;
	/// <summary>
	/// Order must match the team dropdown's options, since the dropdown value indexes this array.
	/// </summary>
	private string[] teamList = {"CSG","DK","GW","KT","PP","MN","RKB","PK","RR","RH"};
	public Text playerTypeTxt;
	public Text bowlingTypeTxt;
	public Text battingTypeTxt;
	public GameObject batMeter;
	public GameObject bowlMeter;
	private Vector3 meterPos;
	public int currentPlayerIndex;
	[HideInInspector]
	public int maxLettersPerName;
	private int lastNameTextCount;
	// Use this for initialization
	void Start () {
		meterPos = new Vector3 (26, 0.46f, 0);
		maxLettersPerName = 20;
		nameEditManager = FindObjectOfType<PlayerNameEditManager> ();
		NameEditUIDisplay ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (nameEditUI.activeInHierarchy) {
				EditNameUIBack_But ();
			} else {
				BackBut ();
			}
		}
	}
	/// <summary>
	/// Names the edit U idisplay.
	/// </summary>
	public void NameEditUIDisplay(){
		//load name list
		nameEditManager.LoadPlayerCustNameListData ();
		//get current teams players
		nameEditManager.GetPlayersData (teamList[teamDropDown.value]);
		//disable extra buttons
		DisableExtraButton (batsman, nameEditManager.currentSelectedTeambatsmans.Count);
		DisableExtraButton (bowler, nameEditManager.currentSelectedTeambowlers.Count);
		DisableExtraButton (allRounder, nameEditManager.currentSelectedTeamallRounders.Count);
		//enable all child button and add data
		UpdateUIData (batsman, nameEditManager.currentSelectedTeambatsmans);
		UpdateUIData (bowler, nameEditManager.currentSelectedTeambowlers);
		UpdateUIData(allRounder,nameEditManager.currentSelectedTeamallRounders);
	}
	/// <summary>
	/// Updates the UI data.
	/// </summary>
	/// <param name="currentParent">Current parent.</param>
	/// <param name="currentList">Current list.</param>
	private void UpdateUIData(GameObject currentParent,List<Player> currentList){
		for(int i=0;i<currentList.Count;i++){
			// Assumes player ids are 1-based and equal to their position in customPlayersList.
			currentParent.transform.GetChild (i).transform.GetChild (0).GetComponent<Text> ().text = nameEditManager.playCustNameListData.customPlayersList [currentList [i].id - 1].playerName;
			currentParent.transform.GetChild (i).GetComponent<PlayerEditBut> ().playerIndex = currentList [i].id;
			// The listener is removed before it is added, so repeated refreshes keep one call.
			currentParent.transform.GetChild (i).GetComponent<Button> ().onClick.RemoveListener (currentParent.transform.GetChild (i).GetComponent<PlayerEditBut> ().GetPlayerIndex);
			currentParent.transform.GetChild (i).GetComponent<Button> ().onClick.AddListener (currentParent.transform.GetChild (i).GetComponent<PlayerEditBut> ().GetPlayerIndex);
		}
	}
	/// <summary>
	/// Disables the extra button.
	/// </summary>
	/// <param name="currentParent">Current parent.</param>
	/// <param name="currentlength">Currentlength.</param>
	private void DisableExtraButton(GameObject currentParent,int currentlength){
		// Child buttons beyond the team's role count are hidden; there must be at least as many
		// children as players.
		for(int i=0;i<currentParent.transform.childCount;i++){
			if (i < currentlength) {
				currentParent.transform.GetChild (i).gameObject.SetActive (true);
			} else {
				currentParent.transform.GetChild (i).gameObject.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Changes the name.
	/// </summary>
	private void ChangeName(){
		// The file is deleted before saving, so the new list replaces it whole.
		if (System.IO.File.Exists (nameEditManager.playerCustNameXmlPath)) {
			System.IO.File.Delete (nameEditManager.playerCustNameXmlPath);
		}
		// The first and last name are joined by one space; ShowEditNameUI splits on that space
		// again.
		nameEditManager.playCustNameListData.customPlayersList [currentPlayerIndex - 1].playerName = firstNameInputField.text +" "+ lastNameInputField.text;
		nameEditManager.playCustNameListData.Save (nameEditManager.playerCustNameXmlPath);
	}
	public void ShowEditNameUI(){
		nameEditUI.SetActive (true);
		// A name with no space gives a single part, and reading nameParts[1] then throws.
		string[] nameParts = nameEditManager.playCustNameListData.customPlayersList [currentPlayerIndex - 1].playerName.Split (new string[]{ " " }, System.StringSplitOptions.None);
		firstNameInputField.text = nameParts [0];
		lastNameInputField.text = nameParts [1];
		Player selPlayer = nameEditManager.playerListData.playersList [currentPlayerIndex - 1];
		playerTypeTxt.text = selPlayer.playerType;
		bowlingTypeTxt.text = selPlayer.bowlingType;
		battingTypeTxt.text = selPlayer.battingType;
		SetMeterSize (batMeter, selPlayer.battingStrength,95,meterPos);
		SetMeterSize (bowlMeter, selPlayer.bowlingStrength,95,meterPos);

	}
	/// <summary>
	/// Firsts the name text limit set.
	/// </summary>
	public void FirstNameTextLimitSet(){
		// Keeps the first plus last name within 20 letters, the space aside.
		firstNameInputField.characterLimit = maxLettersPerName - lastNameTextCount;
	}
	public void LastNameTextFieldTextCount(){
		lastNameTextCount = lastNameInputField.text.Length;
	}
	public void EditNameUIBack_But(){
		nameEditUI.SetActive (false);
		// Closing the panel always saves, even when nothing was changed.
		ChangeName ();
		NameEditUIDisplay ();
	}
	private void SetMeterSize(GameObject meter, int strengthValue,int meterWidth,Vector3 meterPos){
		RectTransform meterRectTransform = meter.GetComponent<RectTransform> ();
		// Strength 30 maps to width 0 and 100 to the full 95; for example 65 gives 47.5. Values
		// below 30 go to 0 because Lerp clamps.
		float result = Mathf.Lerp (0, meterWidth, (strengthValue-30)/(100f-30));
		meterRectTransform.sizeDelta = new Vector2 (result, meterRectTransform.sizeDelta.y);
		// The hue runs from red at an empty meter towards green at a full one.
		meterRectTransform.gameObject.GetComponent<UnityEngine.UI.Image> ().color = Color.HSVToRGB (Mathf.Lerp (0.0f, 0.33426183f, result / (meterWidth * 1.0f)), 1, 1);
	}
	public void BackBut(){
		SceneLoad.LoadMethod ("MainMenu", this);
	}
}
