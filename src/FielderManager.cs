/*
 * Coordinates every fielder in fieldersList through its FielderAnim. It can reset them all to
 * idle, play a rejoice animation on the eligible ones, and show or hide them. For the batsman's
 * handedness it also mirrors the fielders, the opposing batsman, the ball start and the umpire
 * across x. Awake looks up the ball, umpire and match data once, and the later methods rely on
 * those lookups.
 */
using UnityEngine;
using System.Collections.Generic;

public class FielderManager : MonoBehaviour {


    
    public GameObject[] fieldersList;
    public GameObject oppBatsman;
    BallMovement ballmove;
    UmpireAnim umpireAnim;
    List<int> eligibleRejoiceFielderId;
   MatchData md;
	void Awake () 
	{
        ballmove = FindObjectOfType<BallMovement>();
        umpireAnim = FindObjectOfType<UmpireAnim>();
        md = FindObjectOfType<MatchData>();
	}
	
    public void ResetAllFielders()
    {
        for (int i=0; i < fieldersList.Length;i++)
        {
            fieldersList[i].GetComponent<FielderAnim>().PlayFielderIdleAnim();
        }
    }

    /// <summary>
    /// Plays animation 5 ("Fielder_Jump_1") on each eligible fielder.
    /// </summary>
    public void  FielderRejoiceAnimation()
    {
      GetEligibleFielders();
      for (int i = 0; i < eligibleRejoiceFielderId.Count; i++)
      {
          fieldersList[eligibleRejoiceFielderId[i]].GetComponent<FielderAnim>().PlayFielderAnim(5);
      }
    }

    /// <summary>
    /// Rebuilds the list on each call. caughtFielderNum is 1-based: with 3 and playerCaught true,
    /// index 2 is left out; otherwise every fielder is included.
    /// </summary>
    void GetEligibleFielders()
    {
        eligibleRejoiceFielderId = new List<int>();
        for (int i = 0; i < fieldersList.Length; i++)
        {
           
            if (md.caughtFielderNum - 1 == i)
            {
                if (!md.playerCaught)
                {
                    eligibleRejoiceFielderId.Add(i);
                }
            }
            else
                eligibleRejoiceFielderId.Add(i);
        }
    }

    /// <summary>
    /// "Right Handed" gives direction 1 and any other style gives -1. X is multiplied by the
    /// direction starting from the stored initial values, so repeated calls do not compound.
    /// Example: an initial x of 2.5 becomes -2.5 for a left hander.
    /// </summary>
    public void SetFielderPosition(string currentBatsmanStyle)
    {
        int direction=0;
        if(currentBatsmanStyle.Equals("Right Handed"))
        {
            direction=1;
        }
        else
        {
            direction=-1;
        }
        oppBatsman.transform.position=new Vector3(oppBatsman.GetComponent<OppPlayer>().initPos.x*direction,oppBatsman.GetComponent<OppPlayer>().initPos.y,oppBatsman.GetComponent<OppPlayer>().initPos.z);
        // For the ball only startPos is set; its transform is not moved here.
        ballmove.startPos=new Vector3(ballmove.initPos.x*direction,ballmove.initPos.y,ballmove.initPos.z);
        umpireAnim.SetUmpirePosition(new Vector3(umpireAnim.initPos.x*direction,umpireAnim.initPos.y,umpireAnim.initPos.z));
         for(int i=0;i< fieldersList.Length;i++)
        {
            FielderAnim currentFielderAnimScript=fieldersList[i].GetComponent<FielderAnim>();
            fieldersList[i].transform.position=new Vector3(currentFielderAnimScript.initialPos.x*direction,currentFielderAnimScript.initialPos.y,currentFielderAnimScript.initialPos.z);
            // Negating the x scale flips each fielder sprite to face the other side.
            fieldersList[i].transform.localScale=new  Vector3(currentFielderAnimScript.initialScale.x*direction,currentFielderAnimScript.initialScale.y,currentFielderAnimScript.initialScale.z);
        }
    }
    public void FielderActive(bool status)
    {
        for (int i = 0; i < fieldersList.Length; i++)
        {
            fieldersList[i].SetActive(status);
        }
    }
}
