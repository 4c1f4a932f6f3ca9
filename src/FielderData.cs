/*
 * Holds animation records for XML. Save writes them to any path, while Load ignores files on disk
 * and deserializes the "FielderData" text asset from Resources into a new instance.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("FielderData")]
public class FielderData 
{
    /// <summary>
    /// Each array element is written as an element named "animationsList".
    /// </summary>
    [XmlArrayItem("animationsList", typeof(AnimationAttr))]
	
    public AnimationAttr[] animationsList;
	
	
    public void Save(string path)
    {
        var serializer = new XmlSerializer(typeof(FielderData));
        using (var stream = File.Create(path))
        {
            serializer.Serialize(stream, this);
            stream.Close();
        }
    }

    public FielderData Load()
    {
        TextAsset _xml = Resources.Load<TextAsset>("FielderData");
        var serializer = new XmlSerializer(typeof(FielderData));
		var listAnim =serializer.Deserialize(new StringReader(_xml.text)) as FielderData;
		return listAnim;
    }
}
