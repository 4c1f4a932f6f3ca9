/*
 * Draws a trail behind the ball that holds its last 20 positions.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BallLineRend : MonoBehaviour {
	LineRenderer lineRend;
	public GameObject ball;
	Vector3 successor, prevPos;
	List<Vector3> points;
	int totalFaces;

	void Awake () {
		totalFaces = 20;
		lineRend = GetComponent<LineRenderer> ();
		points = new List<Vector3> ();
	}

	void Update () {
		LineRenderPositionUpdate ();
	}

	/// <summary>
	/// Until the list holds totalFaces entries, one point is added each frame. Every frame then
	/// shifts all points one slot back, puts the ball's current position at index 0 and drops the
	/// oldest point. The zero added at the end is overwritten in the same pass by the previous last
	/// point.
	/// </summary>
	void LineRenderPositionUpdate(){
		if (points.Count < totalFaces) {
			points.Add (Vector3.zero);
			lineRend.positionCount = points.Count;
		}

		successor = points [0];
		points [0] = ball.transform.position;
		lineRend.SetPosition (0, points [0]);
		prevPos = successor;
		// The trail takes the ball's sorting layer and order each frame, so it stays in the same
		// layer as the ball.
		lineRend.sortingLayerName = ball.GetComponent<SpriteRenderer> ().sortingLayerName;
		lineRend.sortingOrder = ball.GetComponent<SpriteRenderer> ().sortingOrder;

		for (int i = 1; i < lineRend.positionCount; i++) {
			successor = points [i];
			points [i] = prevPos;
			lineRend.SetPosition (i, points [i]);
			prevPos = successor;
		}
	}

	public void ResetAllPositions(){
		points = new List<Vector3> ();
	}
}
