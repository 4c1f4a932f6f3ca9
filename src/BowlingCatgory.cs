/*
 * XML container for one category's array of BowlingPitchType entries.
 */
using System.Xml.Serialization;
public class BowlingCatgory
{
	[XmlArrayItem("bowlingPitchType", typeof(BowlingPitchType))]
	public BowlingPitchType[] bowlingPitchType;
}
