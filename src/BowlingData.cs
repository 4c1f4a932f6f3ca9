/*
 * Root of the bowling XML, holding the category array; Save writes it to a file and Load reads it
 * back.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("BowlingData")]
public class BowlingData
{
	[XmlArrayItem("BowlingCatgory", typeof(BowlingCatgory))]
	public BowlingCatgory[] bowlingCatgory;

	public void Save(string path)
	{
		var serializer = new XmlSerializer(typeof(BowlingData));
		var stream = File.Create(path);
		serializer.Serialize(stream, this);
		stream.Close();
	}
	/// <summary>
	/// Ignores this instance's contents and returns a new object parsed from the BowlerData text
	/// asset in Resources.
	/// </summary>
	public BowlingData Load()
	{
		TextAsset _xml = (TextAsset)Resources.Load("BowlerData");

		var serializer = new XmlSerializer(typeof(BowlingData));

		var reader = new StringReader(_xml.text);
		var items = serializer.Deserialize(reader) as BowlingData;
		return items;
	}
}
