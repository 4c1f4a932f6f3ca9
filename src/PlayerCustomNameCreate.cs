/*
 * Makes sure PlayerCustomName.xml exists at startup. In the Windows editor the file lives under
 * the project's data folder; on other platforms it lives under persistent data. If the file is
 * missing, it is seeded from PlayersList_Data, keeping each player's id and default name in list
 * order, and saved. If the file exists, it is loaded into playCustNameListData.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using System.IO;

public class PlayerCustomNameCreate : MonoBehaviour {

	public string playerCustNameXmlPath;
	private PlayerCustomNameListData playCustNameListData;

	private void Awake(){
		if (Application.platform == RuntimePlatform.WindowsEditor)
			playerCustNameXmlPath = System.IO.Path.Combine (Application.dataPath, "PlayerCustomName.xml");
		else
			playerCustNameXmlPath = System.IO.Path.Combine (Application.persistentDataPath, "PlayerCustomName.xml");
		if (playCustNameListData == null) {
			playCustNameListData = new PlayerCustomNameListData ();
		}
		if (!File.Exists (playerCustNameXmlPath)) {
			LoadDefaultName ();
		} else {
			playCustNameListData = playCustNameListData.Load (playerCustNameXmlPath);
        }
    }
	void Start () {
	}
	void Update () {
		
	}
	/// <summary>
	/// Loads the default name.
	/// </summary>
	private void LoadDefaultName(){
		PlayersList_Data playersListData = new PlayersList_Data ();
		playersListData = playersListData.Load ();
		List<PlayerCustomName> customNameList = new List<PlayerCustomName> ();
		// Entries keep the order of playersList, and the edit UI looks them up by id - 1, so this
		// relies on ids running 1, 2, 3… in that order.
		for(int i=0;i<playersListData.playersList.Length;i++){
			customNameList.Add (new PlayerCustomName (playersListData.playersList [i].id, playersListData.playersList [i].playerName));
		}
		playCustNameListData.customPlayersList = customNameList.ToArray ();
		playCustNameListData.Save (playerCustNameXmlPath);

	}
}
