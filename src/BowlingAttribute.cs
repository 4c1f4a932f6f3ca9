/*
 * XML-mapped record of bowling values: the float arrays, button name, curve ids, missed-type id
 * and animation time are each stored as XML attributes.
 */
using System.Xml.Serialization;

public class BowlingAttribute
{

    [XmlAttribute("vectorValues")]
    public float[] vectorValues;
    [XmlAttribute("bowlTime")]
    public float[] bowlTime;
    [XmlAttribute("butName")]
    public string butName;
    [XmlAttribute("posCurveID")]
    public int posCurveID;
    [XmlAttribute("scaleCurveId")]
    public int scaleCurveId;
    [XmlAttribute("missedTypeId")]
    public int missedTypeId;
    [XmlAttribute("animTime")]
    public float animTime;

    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create instances while
    /// deserializing.
    /// </summary>
    public BowlingAttribute() { }

    public BowlingAttribute(float[] vectorValues, float[] bowlTime, string butName, int posCurveID, int scaleCurveId, int missedTypeId, float animTime)
    {
        this.vectorValues = vectorValues;
        this.bowlTime = bowlTime;
        this.butName = butName;
        this.posCurveID = posCurveID;
        this.scaleCurveId = scaleCurveId;
        this.missedTypeId = missedTypeId;
        this.animTime = animTime;
    }
}
