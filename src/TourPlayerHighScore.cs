/*
 * Stores per-player run totals keyed by id and saves or loads the full list as one XML file, with
 * id and runs written as attributes on each TourPlayerHighScore element.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class TourPlayerHighScore
{
    [XmlAttribute("id")]
    public int id;
    [XmlAttribute("runs")]
    public int runs;

    public TourPlayerHighScore(int id, int runs) 
    {
        this.id = id;
        this.runs = runs;
    }
    /// <summary>
    /// XmlSerializer creates each entry through this constructor before filling its attributes
    /// during Load.
    /// </summary>
    public TourPlayerHighScore()
    {}

}
[XmlRoot("TourPlayerHighScoreListData")]
public class TourPlayerHighScoreListData
{
    [XmlArrayItem("TourPlayerHighScore", typeof(TourPlayerHighScore))]
    public TourPlayerHighScore[] playersHighScoreList;

    public void Save(string path)
    {
        var serializer = new XmlSerializer(typeof(TourPlayerHighScoreListData));
        var stream = File.OpenWrite(path);
        serializer.Serialize(stream, this);
        stream.Close();
    }

    /// <summary>
    /// Builds and returns a fresh list from the file at path; callers must use the returned object,
    /// because this instance is not filled.
    /// </summary>
    public TourPlayerHighScoreListData Load(string path)
    {
        var serializer = new XmlSerializer(typeof(TourPlayerHighScoreListData));
        var stream = File.Open(path, FileMode.Open);
        TourPlayerHighScoreListData tourPlayerHighScoreListData = serializer.Deserialize(stream) as TourPlayerHighScoreListData;
        stream.Close();
        return tourPlayerHighScoreListData;
    }
}
