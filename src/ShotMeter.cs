using UnityEngine;

public class ShotMeter : MonoBehaviour {
	public float[] shortPercentages,//Contains the weightage of each shots
	 shortPhase,//this is the distance that each shot-divison needs to travel
	 shortPhaseUI;//accumatively adding the shortPhase distance, that position needs to be  used in the ui rendering
	private float[] shortsPercentageTime;//The amount of time it takes to complete each shot segment
	public int value,//Value of the meter in terms of time.
	point;//point to calculate the randomness in the shortsPercentage of each shot
	public AnimationCurve shotCurve;//curve used to determine the point's strenth based on the player's strength
	private int shotPhaseMidPoint = 4;
	/// <summary>
	/// The 9 phases make a mirror around index 4: segments 0 to 3 each split into the pair i and 8
	/// - i, with the middle segment whole at 4.
	/// </summary>
	private int shotPhaseCount = 9;//total number of phases the shot meter is into. its 9 if single and last-over doubles mode, 5 for tournament and campagin group (normal/golden), friendly match mode, 7 for thriller last-over mode.
	void Awake(){
		shortPhase = new float[shotPhaseCount];
		shortPhaseUI = new float[shotPhaseCount];
		// There is one timing entry for each of the five shortPercentages segments.
		shortsPercentageTime = new float[5];
	}
	void Start () {
	
	}
	void Update () {
	
	}
	//Calculate the prediction percentage based on the player's stereotype
	public void PlayerShotPredictionMeter(float battingStrength){
		InitializeStartingPercentage ();
		point = PointSelection (battingStrength);
		float nonUserAlteringMeasure  = 1f;
		// When point is 0 the starting percentages are kept: 40, 17.5, 17.5, 20 and 5.
		if (point != 0) {
			// Segment 0 loses point, and segments 1 to 4 gain point/8, point/8, point/4 and
			// point/2, so the total stays 100. For example, point 10 gives 30, 18.75, 18.75, 22.5
			// and 10.
			shortPercentages [0] = shortPercentages [0] - 5 - point;//-5 fine tuning the number, to get the row shot pecentage to be in the rance of 25-35 (if point is atleast 1) or 5-10 (if point is 0)
			shortPercentages [1] = shortPercentages[1] + (point / 8f);
			shortPercentages [2] = shortPercentages[2] + (point / 8f);
			shortPercentages [3] = shortPercentages[3] + (point / 4f);
			float _accPoint = point / 2f;
			shortPercentages [4] = shortPercentages[4] + (_accPoint*nonUserAlteringMeasure);
			// With nonUserAlteringMeasure at 1 this only adds back the 5 taken off above.
			shortPercentages [0] = shortPercentages[0] + (_accPoint *(1-nonUserAlteringMeasure)) + 5;

		}
	}
	public void ShorMeterUI(){
	}
	//converting the shotmeterPercentages to the position value in case of drawing to the UI
	public void PlayerShotPhaseCreate(float value,float divider,float offset){
		shortPhase = SetShotPhaseValues (value, divider, offset);
		shortPhaseUI = shortPhase;
	}
	//Contains the player stereotype formula
	int PointSelection(float battingStrength){
		int _point =  0;
		// Batting strength 30 to 95 maps to 0 to 1 on the curve and is scaled to 0 to 30; values
		// outside that range are clamped by Lerp.
		_point = Mathf.RoundToInt (shotCurve.Evaluate(Mathf.Lerp(0f, 1f, (battingStrength-30)/65f))*30);
		return _point;
	}
	void InitializeStartingPercentage(){
		shortPercentages = new float[5];
		shortPercentages [0] = 40;
		shortPercentages [1] = 17.5f;
		shortPercentages [2] = 17.5f;
		shortPercentages [3] = 20;
		shortPercentages [4] = 5;
	}
	//We were calculating using the percentage to convert into position
	float[] SetShotPhaseValues(float value,float divider,float offsetVal){
		float[] _shotPhase = new float[shotPhaseCount];
		float[] _shotPhaseUI = new float[shotPhaseCount];
		for (int i = 0; i < shortsPercentageTime.Length; ++i) {
			shortsPercentageTime[i] = PercentageToMeterWidthCalculate (shortPercentages [i],value);
			if (i != shotPhaseMidPoint) {
				_shotPhase [i] = shortsPercentageTime [i]/divider;
				// The outer segment keeps 1/divider of the time and the mirrored segment gets the
				// rest; for example time 10 with divider 2 gives 5 and 5.
				_shotPhase [8 - i] = shortsPercentageTime [i] - _shotPhase [i];
			} else {
				_shotPhase [shotPhaseMidPoint] = shortsPercentageTime [shotPhaseMidPoint];
			}
		}
		for (int i = 0; i < _shotPhaseUI.Length; ++i) {
			if (i != 0) {
				// Each entry is the running end position, so segment i covers from entry i-1 to
				// entry i.
				_shotPhaseUI [i] = _shotPhaseUI [i - 1] + _shotPhase [i];
			} else {
				_shotPhaseUI [i] = _shotPhase [i] + offsetVal;
			}
		}
		return _shotPhaseUI;
	}
	float PercentageToMeterWidthCalculate (float percentage,float valueToFind) {
		return percentage / 100f  * valueToFind;
	}
}
