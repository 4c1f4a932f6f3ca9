/*
 * XML-serializable campaign news: one CampNews entry per campaign, each with a headline array and
 * a body array at matching indices. Load reads the "CampaignNews" text asset from Resources and
 * returns a new deserialized instance without changing this one; Save writes this object as XML to
 * a file.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("CampNewsListData")]
public class CampNewsListData
{
    [XmlArrayItem("CampNews", typeof(CampNews))]
    public CampNews[] campNewsList;

    public void Save(string path)
    {
        Stream stream;
        var serializer = new XmlSerializer(typeof(CampNewsListData));
        stream = File.Create(path);
        serializer.Serialize(stream, this);
        stream.Close();
    }

    public CampNewsListData Load()
    {
        TextAsset objText = Resources.Load("CampaignNews") as TextAsset;
        var serializer = new XmlSerializer(typeof(CampNewsListData));
        return serializer.Deserialize(new StringReader(objText.text)) as CampNewsListData;
    }
}

public class CampNews
{
    [XmlArrayItem("campMatchNewsHeader")]
    public string[] campMatchNewsHeader;

    [XmlArrayItem("campMatchNews")]
    public string[] campMatchNews;

    public CampNews(string[] campMatchNewsHeader, string[] campMatchNews)
    {
        this.campMatchNewsHeader = campMatchNewsHeader;
        this.campMatchNews = campMatchNews;
    }

    /// <summary>
    /// XmlSerializer needs a parameterless constructor to create instances while reading.
    /// </summary>
    public CampNews() { }
}
