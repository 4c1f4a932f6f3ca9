/*
 * Holds the editable custom-name list and the master player list used by the name-edit screen.
 * Awake builds the same file path as PlayerCustomNameCreate, and loads each list only when the
 * Inspector has not already assigned it. GetPlayersData splits one team's players into batsmen,
 * bowlers and all-rounders for the UI.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class PlayerNameEditManager : MonoBehaviour {
	public PlayerCustomNameListData playCustNameListData;
	public PlayersList_Data playerListData;
	[HideInInspector]
	public string playerCustNameXmlPath;

	public List<Player> currentSelectedTeambatsmans;
	public List<Player> currentSelectedTeambowlers;
	public List<Player> currentSelectedTeamallRounders;
	void Awake () {
		if (Application.platform == RuntimePlatform.WindowsEditor)
			playerCustNameXmlPath = System.IO.Path.Combine (Application.dataPath, "PlayerCustomName.xml");
		else
			playerCustNameXmlPath = System.IO.Path.Combine (Application.persistentDataPath, "PlayerCustomName.xml");

		if (playCustNameListData == null) {
			playCustNameListData = new PlayerCustomNameListData ();
			// Load opens the file with FileMode.Open, so the XML must already exist; otherwise
			// File.Open throws FileNotFoundException.
			LoadPlayerCustNameListData ();
		}
		if (playerListData == null) {
			playerListData = new PlayersList_Data ();
			playerListData = playerListData.Load ();
		}
	}
	/// <summary>
	/// Loads the player our name list data.
	/// </summary>
	public void LoadPlayerCustNameListData(){
		playCustNameListData = playCustNameListData.Load (playerCustNameXmlPath);
	}
	/// <summary>
	/// Gets the players data.
	/// </summary>
	/// <param name="teamName">Team name.</param>
	public void GetPlayersData(string teamName){
		// New lists are created on every call, so players from a previously selected team do not
		// carry over.
		currentSelectedTeambatsmans = new List<Player> ();
		currentSelectedTeambowlers = new List<Player> ();
		currentSelectedTeamallRounders = new List<Player> ();
		for(int i=0;i<playerListData.playersList.Length;i++){
			if(playerListData.playersList[i].team.Equals(teamName)){
				if(playerListData.playersList[i].playerType.Equals("Batsman")){
					currentSelectedTeambatsmans.Add (playerListData.playersList [i]);
				}else if(playerListData.playersList[i].playerType.Equals("Bowler")){
					currentSelectedTeambowlers.Add (playerListData.playersList [i]);
				}else{
					currentSelectedTeamallRounders.Add (playerListData.playersList [i]);
				}
			}
		}
	}
}
