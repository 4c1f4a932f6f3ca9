/*
 * Shrinks the scale uniformly by up to scaleFactor and back, each cycle lasting pi/speed seconds.
 */
using UnityEngine;

public class Wobbling : MonoBehaviour {

	public float scaleFactor;
	public float speed;

	private Vector3 startScale;
    
	void Start()
	{
	  startScale = transform.localScale;	
	}
	
	void Update()
	{
       transform.localScale = startScale - scaleFactor*Mathf.Abs(Mathf.Sin(speed * Time.time))*Vector3.one;
	}
}
