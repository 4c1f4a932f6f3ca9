/*
 * Root object that is written to and read from the custom-name XML. Save creates or truncates the
 * file at path before serializing. Load parses the file with DTD processing ignored and no
 * resolver, so external references in it are not fetched. Load returns a new instance rather than
 * filling this one, so callers must use the returned object.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
[XmlRootAttribute("PlayerCustomNameListData")]
public class PlayerCustomNameListData {

	[XmlArray("customPlayersList")]
	[XmlArrayItem("PlayerCustomName")]
	public PlayerCustomName[] customPlayersList;

	/// <summary>
	/// Writes the list as XML to path, replacing any file already there.
	/// </summary>
	public void Save(string path){
		XmlSerializer serializer = new XmlSerializer(typeof(PlayerCustomNameListData));

		using(Stream stream = File.Create(path))
		{
			serializer.Serialize(stream, this);
		}
	}

	public PlayerCustomNameListData Load(string path)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(PlayerCustomNameListData));
		XmlReaderSettings settings = new XmlReaderSettings ();
		settings.DtdProcessing = DtdProcessing.Ignore;
		settings.XmlResolver = null;
		using(Stream stream = File.Open(path,FileMode.Open))
		using(XmlReader reader = XmlReader.Create(stream, settings))
		{
			return serializer.Deserialize(reader) as PlayerCustomNameListData;
		}
	}
}
