/*
 * Describes tournament standings as one row per team holding points, match results and net run
 * rate, plus an array of per-opponent score records. The list container writes every row to one
 * XML file and reads them all back, so rows are always created, saved and reloaded as a whole
 * rather than one at a time.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class TourPointsTable 
{
    [XmlAttribute("teamName")]
    public string teamName;
    [XmlAttribute("points")]
    public int points;
    [XmlAttribute("matchPlayed")]
    public int matchPlayed;
    [XmlAttribute("won")]
    public int won;
    [XmlAttribute("lost")]
    public int lost;
    [XmlAttribute("draw")]
    public int draw;
    [XmlAttribute("netRunRate")]
    public float netRunRate;

    /// <summary>
    /// Each opponent record becomes an "oppTeams" element inside this row's element, with its name
    /// and both scores as attributes.
    /// </summary>
    [XmlArrayItem("oppTeams")]
    public OppTeams[] oppTeams;

    public TourPointsTable() { }

    /// <summary>
    /// Leaves oppTeams unset; callers fill it afterwards, as CreatePointsTableXml does with one
    /// placeholder per team.
    /// </summary>
    public TourPointsTable(string teamName, int points, int matchPlayed, int won, int lost, int draw, float netRunRate) { 
        this.teamName = teamName;
        this.points = points;
        this.matchPlayed = matchPlayed;
        this.won = won;
        this.lost = lost;
        this.draw = draw;
        this.netRunRate = netRunRate;
    }
}

public class OppTeams
{
    [XmlAttribute("oppTeamName")]
    public string oppTeamName;
    [XmlAttribute("oppTeamScore")]
    public int oppTeamScore;
    [XmlAttribute("TeamScore")]
    public int teamScore;

    public OppTeams(string oppTeamName, int oppTeamScore, int teamScore) {
        this.oppTeamName = oppTeamName;
        this.oppTeamScore = oppTeamScore; 
        this.teamScore = teamScore;
    }

    public OppTeams() { }
}

[XmlRoot("TourPointTableListData")]
public class TourPointTableListData 
{
    [XmlArrayItem("TourPointsTable", typeof(TourPointsTable))]
    public TourPointsTable[] pointsTableList;

    public void Save(string path)
    {
        var serializer = new XmlSerializer(typeof(TourPointTableListData));
        // File.Create truncates any existing file, so a shorter list leaves none of the earlier
        // XML behind.
        var stream = File.Create(path);
        serializer.Serialize(stream, this);
        stream.Close();
    }

    public TourPointTableListData Load(string path)
    {
        var serializer = new XmlSerializer(typeof(TourPointTableListData));
        var stream = File.Open(path, FileMode.Open);
        TourPointTableListData tourPointTableListData = serializer.Deserialize(stream) as TourPointTableListData;
        stream.Close();
        return tourPointTableListData;
    }
}
