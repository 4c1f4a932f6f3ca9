/*
 * Stores per-player energy drops as id/energyDrop pairs and saves or loads the whole list as one
 * XML document, with both values written as attributes on each TourPlayerEnergy element inside the
 * root's array element.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class TourPlayerEnergy
{
    [XmlAttribute("id")]
    public int id;
    [XmlAttribute("energyDrop")]
    public int energyDrop;

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to rebuild each entry during Load.
    /// </summary>
    public TourPlayerEnergy()
    { }
    public TourPlayerEnergy(int id, int energyDrop)
    {
        this.id = id;
        this.energyDrop = energyDrop;
    }

}
[XmlRoot("TourPlayerEnergyListData")]
public class TourPlayerEnergyListData
{
    [XmlArrayItem("TourPlayerEnergy", typeof(TourPlayerEnergy))]
    public TourPlayerEnergy[] tourPlayerEnergyList;

    public void Save(string path)
    {
        var serializer = new XmlSerializer(typeof(TourPlayerEnergyListData));
        var stream = File.OpenWrite(path);
        serializer.Serialize(stream, this);
        stream.Close();
    }

    /// <summary>
    /// Reads the file at path into a new list object and returns it; the instance this is called on
    /// is left unchanged.
    /// </summary>
    public TourPlayerEnergyListData Load(string path)
    {
        var serializer = new XmlSerializer(typeof(TourPlayerEnergyListData));
        var stream = File.Open(path, FileMode.Open);
           TourPlayerEnergyListData tourPlayerEnergyListData  = serializer.Deserialize(stream) as TourPlayerEnergyListData;
        stream.Close();
        return tourPlayerEnergyListData;
    }
}
