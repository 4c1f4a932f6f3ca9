using System.Xml.Serialization;
/// <summary>
/// Holds the bowling entries for one pitch type in BowlerData.
/// </summary>
public class BowlingPitchType
{
	[XmlArrayItem("bowlerAttributesData", typeof(BowlingAttribute))]
	public BowlingAttribute[] bowlerAttributesData;
}
