/*
 * Plain data record for one player, with each field mapped to an XML attribute of the same name so
 * XmlSerializer can read and write it. XmlSerializer needs the parameterless constructor to create
 * instances; the other constructor copies each argument into its field.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
public class Player
{
    [XmlAttribute("id")]
    public int id;

    [XmlAttribute("playerName")]
    public string playerName;

    [XmlAttribute("team")]
    public string team;

    [XmlAttribute("playerType")]
    public string playerType;

    /// <summary>
    /// PitchManager compares this value with "Left Handed" to decide whether to mirror the
    /// delivery.
    /// </summary>
    [XmlAttribute("battingType")]
    public string battingType;


    [XmlAttribute("bowlingType")]
    public string bowlingType;

    [XmlAttribute("battingStrength")]
    public int battingStrength;

    [XmlAttribute("bowlingStrength")]
    public int bowlingStrength;

    [XmlAttribute("skinColor")]
    public string skinColor;

    [XmlAttribute("jersyNum")]
    public int jersyNum;

    public Player(int id, string playerName, string team, string playerType, string battingType ,string bowlingType,int battingStrength, int bowlingStrength, string skinColor, int jersyNum)
    {
        this.id = id;
        this.playerName = playerName;
        this.team = team;
        this.playerType = playerType;
        this.battingType = battingType;
        this.bowlingType = bowlingType;
        this.battingStrength = battingStrength;
        this.bowlingStrength = bowlingStrength;
        this.skinColor = skinColor;
        this.jersyNum = jersyNum;
    }

    public Player()
    {
    }

   
}
