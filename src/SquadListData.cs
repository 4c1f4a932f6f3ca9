/*
 * XML-serializable squad state: the players' batting and bowling stats plus a used-batting-card
 * flag. Save and Load write and read a file path. CamPaignLoad reads a bundled Resources text
 * asset. SaveSquadData rebuilds the array from separate stats and player lists.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

//This class's object is stored in the button 4 of the mainmenu and destroyed on win/loss
[XmlRoot("SquadListData")]
public class SquadListData
{
	[XmlArrayItem("SquadPlayer", typeof(SquadPlayer))]
	public SquadPlayer[] squadPlayersList;

	public bool usedBattingCard;

    public void Save(string path)
	{
		var serializer = new XmlSerializer(typeof(SquadListData));
		// FileMode.Create overwrites any existing file at this path.
		var stream = new FileStream(path, FileMode.Create);
		serializer.Serialize(stream, this);
		stream.Close();
	}

	public SquadListData  Load (string path)
	{
		var serializer = new XmlSerializer(typeof(SquadListData));
		// FileMode.Open throws if the file is missing, so callers check that it exists first.
		using (var stream = new FileStream(path, FileMode.Open)) {
			SquadListData _squadListData =  serializer.Deserialize (stream) as SquadListData;
			stream.Close ();
			return _squadListData;
		}
	}

	//CampaignLoad loads the resources data and returns it.
	public SquadListData CamPaignLoad(string fileName){
		// The name resolves under a Resources/CamPaignXml folder, with no file extension.
		TextAsset _xml = (TextAsset)Resources.Load("CamPaignXml/"+fileName);

		var serializer = new XmlSerializer(typeof(SquadListData));
		SquadListData _squadListData = serializer.Deserialize(new StringReader(_xml.text)) as SquadListData;
		Debug.Log("S");
		return _squadListData;
	}
	/// <summary>
	/// The lists are paired by index: the id comes from playerList[i] and the stats come from
	/// squadList[i]. playerList needs at least as many entries as squadList. The whole array is
	/// replaced.
	/// </summary>
	public void SaveSquadData(List<SquadPlayer> squadList,List<Player> playerList){
		List<SquadPlayer> _squadPlayersList = new List<SquadPlayer> ();
		for (int i = 0; i < squadList.Count; ++i) {
			SquadPlayer _squadPlayer = new SquadPlayer (
				playerList [i].id,
				squadList [i].batsmanStatus,
				squadList [i].runScored,
				squadList [i].ballsTaken,
				squadList [i].four,
				squadList [i].six,
				squadList [i].overs,
				squadList [i].maidens,
				squadList [i].runsGave,
				squadList [i].wicketsTook
			);

			_squadPlayersList.Add (_squadPlayer);
		}
		squadPlayersList = _squadPlayersList.ToArray ();
	}





}
