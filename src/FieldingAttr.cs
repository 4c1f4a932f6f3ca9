/*
 * Fielding values for one fielder: arrays of position, scale, speed, angle and height values, plus
 * the fielder number and animation number and time, each mapped to a named XML attribute.
 */
using UnityEngine;
using System.Xml.Serialization;

public class FieldingAttr
{
    
    [XmlAttribute("posValues")]
    public float[] posValues;

    [XmlAttribute("scaleValues")]
    public float[] scaleValues;

    [XmlAttribute("speedValues")]
    public float[] speedValues;

    [XmlAttribute("angleValues")]
    public float[] angleValues;

    [XmlAttribute("heightValues")]
    public float[] heightValues;

    [XmlAttribute("fielderNumber")]
    public int fielderNumber;

    [XmlAttribute("fielderAnimNum")]
    public int fielderAnimNum;

    [XmlAttribute("fielderAnimTime")]
    public float fielderAnimTime;

    /// <summary>
    /// Keeps the given arrays by reference, so later changes to the caller's arrays appear here
    /// too.
    /// </summary>
    public FieldingAttr(float[] posValues,float[] scaleValues,float[] speedValues,float[] angleValues,float[] heightValues, int fielderNumber, int fielderAnimNum,float fielderAnimTime) 
    {
        this.posValues = posValues;
        this.scaleValues = scaleValues;
        this.speedValues = speedValues;
        this.angleValues = angleValues;
        this.heightValues = heightValues;
        this.fielderNumber = fielderNumber;
        this.fielderAnimNum = fielderAnimNum;
        this.fielderAnimTime = fielderAnimTime;
    }
    /// <summary>
    /// A parameterless constructor, which XmlSerializer needs to create instances.
    /// </summary>
    public FieldingAttr()
    {

    }
}
