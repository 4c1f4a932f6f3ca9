using System.Collections.Generic;
using UnityEngine;

public class ShotMeterUI : MonoBehaviour {

	public GameObject meterLineRendererPrefab,blackLine;
	ShotMeter shotmeter;
	public List<GameObject> meterGameObjectsList;
	void Start(){
		shotmeter = FindObjectOfType<ShotMeter> ();
		meterGameObjectsList = new List<GameObject> ();
		CreateListOfGameObject ();
	}
	void Update(){
	}
/// <summary>
/// This method is used every ball to create the shot meters segments ui instead of creating a new segment,
///we will be manipulating the already existed ones
/// </summary>
	public void ShortmeterUICreation(){
		// One line per phase; the list from Start must have the same count as shortPhaseUI.
		for (int i = 0; i < shotmeter.shortPhaseUI.Length; ++i) {
			GameObject meterPoints = meterGameObjectsList [i];
			Vector3[] uiShortPhaseTime = new Vector3[2];
			if (i != 0) {
				uiShortPhaseTime [0] = transform.position + new Vector3 (shotmeter.shortPhaseUI [i - 1], 0, -1);
				uiShortPhaseTime [1] = transform.position + new Vector3 (shotmeter.shortPhaseUI [i], 0, -1);
			} else {
				uiShortPhaseTime [0] = transform.position + new Vector3 (0, 0, -1);
				uiShortPhaseTime [1] = transform.position + new Vector3 (shotmeter.shortPhaseUI [i], 0, -1);
			}
			meterPoints.GetComponent<LineRenderer> ().SetPositions (uiShortPhaseTime);
			// PingPong(i, 4) goes 0 to 4 and back over the 9 segments, so the ends are red and the
			// middle is green.
			meterPoints.GetComponent<LineRenderer> ().material.color = Color.Lerp (Color.red, Color.green, Mathf.PingPong (i, 4)/4f);
		}
		blackLine.transform.position = Vector3.zero;
	}

	//this method is used to update the position of the top black line with the differential animation set up
	public void UpdateBlackLine(int currentPoint){
		// Moves the line to the end point of segment currentPoint, which must be an index into the
		// list.
		blackLine.transform.position = meterGameObjectsList [currentPoint].GetComponent<LineRenderer> ().GetPosition (1);
	}

	void CreateListOfGameObject(){
		for (int i = 0; i < shotmeter.shortPhaseUI.Length; ++i) {
			GameObject _line = Instantiate (meterLineRendererPrefab);
			meterGameObjectsList.Add (_line);
		}
	}

}
