/*
 * Turns the bowling indices chosen in BowlingManager into delivery data for one ball. BowlingData
 * is loaded once in Awake. Each GetBallData call picks the matching BowlingAttribute, copies its
 * curve ids, animation time and point values into public fields, and mirrors positions for a
 * left-handed batsman. It then hands off to AnimationManager, BallShadow and ShotMeter. ballShadow
 * and animManager are only found in Start, so GetBallData needs Start to have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
public class PitchManager : MonoBehaviour 
{
    BowlingManager bm;
    MatchData md;
    BowlingData bowlingData;

    public Vector3 pitchPoint;
    public Vector3 bouncePoint;
    public Vector3 pitchEndScale;
    public Vector3 ballMissedEndScale;
    public Vector3 ballMissedEndPos;

    
    public float[] bowlTimeVect;
    /// <summary>
    /// Side names swapped by ChangeButName; index 0 and index 1 are each other's mirror.
    /// </summary>
    string[] butList = { "Right" ,"Left"};
    ShotMeter shotMeter;
    public float shotTime;

    public string currBallbutName;
    public int ballMissedScaleCurveId, ballMissedPosCurveId,ballMissedTypeId;
    public float ballMissedAnimationTime, ballMissedSpeed;


    BallShadow ballShadow;
    AnimationManager animManager;
    // Use this for initialization
    void Awake () 
    {
        if (bowlingData == null)
        {
            bowlingData = new BowlingData();
            // Load supplies the data object; the freshly constructed instance only serves to call
            // it.
            bowlingData = bowlingData.Load();
        }

        bm = FindObjectOfType<BowlingManager>();
        md = FindObjectOfType<MatchData>();
        shotMeter = FindObjectOfType<ShotMeter>();
    }

    void Start()
    {
        ballShadow = FindObjectOfType<BallShadow>();
        animManager = FindObjectOfType<AnimationManager>();
    }
	
	// Update is called once per frame
	void Update () 
	{
	}
	/// <summary>
	/// Gets the pitch position values from the child pitch objects.
	/// </summary>
	/// <param name="parent">Parent of the pitch objects.</param>
	/// <param name="currentList">Current list.</param>
	void GetPitchDefaultValues(GameObject parent, List<Vector3[]> currentList)
	{
		// Hides each child sprite by zeroing its alpha and adds that child's two pitch points, so
		// every child needs both a SpriteRenderer and a PitchAttribute.
		for (int i = 0; i < parent.transform.childCount; i++)
		{
			parent.transform.GetChild (i).GetComponent<SpriteRenderer> ().color = new Color (0f, 0f, 0f, 0f);
			//Storing the  Position
			currentList.Add(parent.transform.GetChild(i).GetComponent<PitchAttribute>().GetPitchAttributeValue());
		}
	}

	public void GetBallData()
	{
        // Reset because shotTime is summed in the loop below and would otherwise keep growing
        // across balls.
        shotTime = 0f;
        int horFactor = 1;
        ballMissedSpeed = bm.ballmissedSpeed;

        BowlingAttribute attributes = bowlingData.bowlingCatgory[bm.bowlerTypeIndex].bowlingPitchType[bm.pitchTypeIndex].bowlerAttributesData[bm.pitchLengthIndex];
        currBallbutName = attributes.butName;
        ballMissedScaleCurveId = attributes.scaleCurveId;
        ballMissedPosCurveId = attributes.posCurveID;
        ballMissedAnimationTime = attributes.animTime;
        ballMissedTypeId = attributes.missedTypeId;

        if (md.currentBatsman.battingType.Equals("Left Handed"))
        {
            // For a left-handed batsman this negates the x of the pitch, bounce and missed-end
            // positions; the two scale vectors are not mirrored.
            horFactor = -1;
            currBallbutName = ChangeButName(currBallbutName);
        }
        animManager.GetCurrentBallAnimation(bm.pitchTypeIndex, bm.pitchLengthIndex, currBallbutName);

		float[] vectors = attributes.vectorValues;
		// vectorValues is read as five x,y pairs, so it needs at least ten entries.
		pitchPoint = new Vector3(vectors[0] * horFactor, vectors[1], 0f);
        bouncePoint = new Vector3(vectors[2] * horFactor, vectors[3], 0f);
        pitchEndScale = new Vector3(vectors[4], vectors[5], 0f);
        ballMissedEndScale = new Vector3(vectors[6], vectors[7], 0f);
        ballMissedEndPos = new Vector3(vectors[8] * horFactor, vectors[9], 0f);
        ballShadow.ShadowSetValue();
        //currently set 4 call per second hence divided by 4
        float[] times = attributes.bowlTime;
        bowlTimeVect = new float[times.Length];
        for(int i=0;i<times.Length;i++)
        {
            // For example, bowlTime {2, 4} gives bowlTimeVect {0.5, 1} and a shotTime of 1.5.
            bowlTimeVect[i] = times[i]/4;
            shotTime += bowlTimeVect[i];
        }

        shotMeter.ShorMeterUI();
	}
    /// <summary>
    /// Changes the name of the but indicates what side should reset for the opp player
    /// </summary>
    /// <returns>The but name.</returns>
    /// <param name="currentButName">Current but name.</param>
    string ChangeButName(string currentButName)
    {
        string butName=null;
        // "Both" is kept as is; "Right" becomes "Left", and any other value, "Left" included,
        // becomes "Right".
        if (!currentButName.Equals("Both"))
        {
            if (currentButName.Equals(butList[0]))
            {
                butName = butList[1];
            }
            else
            {
                butName = butList[0];
            }
        }
        else
        {
            butName = "Both";
        }

        return butName;
    }
}
