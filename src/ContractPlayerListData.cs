/*
 * Wraps an array of ContractPlayer records so the whole list can be written to an XML file with
 * XmlSerializer and read back from one.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("ContractPlayerListData")]
public class ContractPlayerListData
{
    [XmlArrayItem("ContractPlayer", typeof(ContractPlayer))]
    public ContractPlayer[] contractPlayerList;

    /// <summary>
    /// Writes this list as XML to path, replacing any file already there.
    /// </summary>
    public void Save(string path)
    {
        var serializer = new XmlSerializer(typeof(ContractPlayerListData));
        using (var stream = File.Create(path))
        {
            serializer.Serialize(stream, this);
            stream.Close();
        }
    }

    /// <summary>
    /// Returns a new instance read from path and does not fill the instance it is called on;
    /// FileMode.Open throws if the file does not exist.
    /// </summary>
    public ContractPlayerListData Load(string path)
    {
        var serializer = new XmlSerializer(typeof(ContractPlayerListData));
        using (var stream = File.Open(path, FileMode.Open))
        {
            var contractPlayerList = serializer.Deserialize(stream) as ContractPlayerListData;
            stream.Close();
            return contractPlayerList;
        }
    }
		
	
}
