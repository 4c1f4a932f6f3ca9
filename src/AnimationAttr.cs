/*
 * Holds one animation's array of fielding attributes, read from XML.
 */
using UnityEngine;
using System.Xml.Serialization;

public class AnimationAttr{
	[XmlArrayItem("fieldingDataList",typeof(FieldingAttr))]
	public FieldingAttr[] fieldingDataList;
}
