/*
 * Holds a player list in XML form. Save writes it to a file path, and Load reads it from the
 * PlayersList text asset in Resources. PlayerLoadSelectiveIndex finds where a string sits in an
 * array.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("PlayersList_Data")]
public class PlayersList_Data
{
    [XmlArrayItem("Player", typeof(Player))]
    public Player[] playersList;

    public void Save(string path)
    {
        Stream stream;
        var serializer = new XmlSerializer(typeof(PlayersList_Data));
        stream = File.Create(path);
        serializer.Serialize(stream, this);
        stream.Close();
        Debug.Log("Saved");
    }

    public PlayersList_Data Load()
    {
        TextAsset _xml = (TextAsset)Resources.Load("PlayersList");
        XmlSerializer serializer = new XmlSerializer(typeof(PlayersList_Data));
        return serializer.Deserialize(new StringReader(_xml.text)) as PlayersList_Data;
    }

    /// <summary>
    /// Returns the position of the last match, or the passed-in index unchanged when nothing
    /// matches.
    /// </summary>
    public int PlayerLoadSelectiveIndex(int index, string[] listOfString, string text)
    {
        for (int i = 0; i < listOfString.Length; i++)
        {

            if (listOfString[i].Equals(text))
            {
                index = i;
            }

        }
        return index;
    }
}
