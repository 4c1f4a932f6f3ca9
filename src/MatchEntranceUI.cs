using UnityEngine;
using UnityEngine.UI;

public class MatchEntranceUI : MonoBehaviour {

	public GameObject skipBut;                     //holds the Skip button
	public GameObject Weather;                     //hold the weather background gameobject
	public GameObject objective;                   //holds the objective text 
    public Text entrance_targetTxt;                //Shows the target text
	public Text entrance_WeatherTxt;              //shows the weather TExt

	private GameManager gm;                             //for accessing the GameManager
	[HideInInspector]
	public string[] weather = new string[] {"Day","Night"};   //All the weather names stored by index

	void Awake()
	{
		gm = FindObjectOfType<GameManager>();          //sets the gamemanager Reference
	}

    /// <summary>
    ///Updates the campaign target text according ot objective.
    /// </summary>
    /// <returns>The campaign target txt.</returns>
    /// <param name="objectiveType">Objective type.</param>
	public string UpdateCampaignTargetTxt(int objectiveType)
	{
		// Looked up again here so the text can be built even if this is called before Awake has
		// run.
		gm =FindObjectOfType<GameManager>();          //sets the gamemanager Reference
		string targetText = null;                      //holds the target text string
			
		// Objective types 0 to 4 are handled. Any other type returns null.
		if (objectiveType == MissionType.FIRST_CHASEDOWN) {
			targetText = "Chase Down the Target "+ gm.target.ToString ();
		} else if (objectiveType == MissionType.PARTICULAR_BATSMAN_PAIR)
        {
            // campParticularPlayerID is treated as 1-based, so 1 selects the first custom player.
            targetText = gm.playerCustNameListData.customPlayersList[gm.campParticularPlayerID-1].playerName + " Should get "+GameManager.instance.campObjectiveVal.ToString()+" Runs.";
		} else if (objectiveType == MissionType.RUN_CHASE)
		{
			targetText ="Get the Minimum Score "+ gm.campObjectiveVal.ToString() + " Runs";
		} else if (objectiveType == MissionType.SIX_HITTING)
		{
			targetText = "Hit "+ gm.campObjectiveVal.ToString() +" Sixs ";
		} else if (objectiveType == MissionType.DONT_LOSE_WICKET)
		{
			targetText = "Chase the Target With in "+ gm.campObjectiveVal.ToString () +" Wickets." ;
		}
		return targetText;
	}




}
