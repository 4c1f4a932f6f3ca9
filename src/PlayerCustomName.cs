/*
 * Holds one player's id and display name, which are written as XML attributes in the custom-name
 * file.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class PlayerCustomName{

	[XmlAttribute("id")]
	public int id;

	[XmlAttribute("playerName")]
	public string playerName;

	public PlayerCustomName(int id,string playerName){
		this.id = id;
		this.playerName = playerName;
	}
	public PlayerCustomName(){

	}
}
