/*
 * XML-serializable list of campaign objectives. CamPaignUI reads it by level index, so entry i
 * belongs to level i. Load deserializes the "CampaignObjectives" text asset from Resources and
 * returns a new instance rather than filling this one; Save writes this instance as XML to a path.
 * Each CampaignObjective stores its fields as attributes of its element.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;


[XmlRoot("CampaignObjListData")]
public class CampaignObjListData
{
    [XmlArrayItem("CampaignObjective", typeof(CampaignObjective))]
    public CampaignObjective[] campObjList;

    public void Save(string path)
    {
        Stream stream;
        var serializer = new XmlSerializer(typeof(CampaignObjListData));
        stream = File.Create(path);
        serializer.Serialize(stream, this);
        stream.Close();
    }

    public CampaignObjListData Load()
    {
        TextAsset objText = Resources.Load("CampaignObjectives") as TextAsset;
        var serializer = new XmlSerializer(typeof(CampaignObjListData));
        return serializer.Deserialize(new StringReader(objText.text)) as CampaignObjListData;
    }
}

public class CampaignObjective
{
    [XmlAttribute("objId")]
    public int objId;
    [XmlAttribute("objDataVal")]
    public int objDataVal;
    [XmlAttribute("playerId")]
    public int playerId;
    [XmlAttribute("oppTeamIndex")]
    public int oppTeamIndex;
    [XmlAttribute("targetScore")]
    public int targetScore;
    [XmlAttribute("campNews")]
    public int[] campNews;
    [XmlAttribute("stadiumId")]
    public int stadiumId;

    public CampaignObjective(int objId, int objDataVal, int playerId, int oppTeamIndex, int targetScore, int[] campNews, int stadiumId)
    {
        this.objId = objId;
        this.playerId = playerId;
        this.objDataVal = objDataVal;
        this.oppTeamIndex = oppTeamIndex;
        this.targetScore = targetScore;
        this.campNews = campNews;
        this.stadiumId = stadiumId;
    }
    /// <summary>
    /// XmlSerializer needs a parameterless constructor to create instances while reading.
    /// </summary>
    public CampaignObjective() { }
}
