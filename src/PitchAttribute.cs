using UnityEngine;

// Script for getting the positions of the pitch
public class PitchAttribute : MonoBehaviour 
{
	private BoxCollider2D coll;

	/// <summary>
	/// Gets the pitch attribute value.
	/// </summary>
	/// <returns>The pitch attribute value.</returns>
	public Vector3[] GetPitchAttributeValue()
	{
		coll = GetComponent<BoxCollider2D>();
		Vector3[] values = new Vector3[2];
		int counter = 1;
		for(int i = 0;i< values.Length;i++)
		{
			// i = 0 gives the left half-width edge with a positive y offset, and i = 1 mirrors
			// both. The y offset is scaled by |position.y / 2|.
			values[i] = new Vector3(transform.position.x + (Mathf.Abs(coll.size.x) * transform.localScale.x/2f)*counter*(-1f), transform.position.y + (coll.size.y /2 * (Mathf.Abs(transform.position.y/2)) * counter * (1f)),0);
			counter = -1;
		}	
		return values;
	}
}
