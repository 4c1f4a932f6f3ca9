using UnityEngine;

/// <summary>
/// Keeps this object on the ball every frame.
/// </summary>
public class BallParticles : MonoBehaviour {
	public GameObject ball;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position=ball.transform.position;
	}
}
