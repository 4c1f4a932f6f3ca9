using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using System.IO;

public class PlayerCustomNameCreate : MonoBehaviour {

	public string playerCustNameXmlPath;
	private PlayerCustomNameListData playCustNameListData;

	/// <summary>
	/// In the Windows editor the file lives in the Assets folder, elsewhere in persistent data.
	/// </summary>
	private void Awake(){
		if (Application.platform == RuntimePlatform.WindowsEditor)
			playerCustNameXmlPath = System.IO.Path.Combine (Application.dataPath, "PlayerCustomName.xml");
		else
			playerCustNameXmlPath = System.IO.Path.Combine (Application.persistentDataPath, "PlayerCustomName.xml");
		if (playCustNameListData == null) {
			playCustNameListData = new PlayerCustomNameListData ();
		}
		// On first run the file is seeded from the default player list so later index lookups by
		// id find an entry.
		if (!File.Exists (playerCustNameXmlPath)) {
			LoadDefaaultName ();
		} else {
			playCustNameListData = playCustNameListData.Load (playerCustNameXmlPath);
        }
    }
	void Start () {
	}
	void Update () {
		
	}
	/// <summary>
	/// Loads the defaault name.
	/// </summary>
	private void LoadDefaaultName(){
		PlayersList_Data temp = new PlayersList_Data ();
		temp = temp.Load ();
		List<PlayerCustomName> tempNameList = new List<PlayerCustomName> ();
		for(int i=0;i<temp.playersList.Length;i++){
			PlayerCustomName tempPlayer = new PlayerCustomName (temp.playersList [i].id, temp.playersList [i].playerName);
			tempNameList.Add (tempPlayer);
		}
		playCustNameListData.customPlayersList = tempNameList.ToArray ();
		playCustNameListData.Save (playerCustNameXmlPath);

	}
}
