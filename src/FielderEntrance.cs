/*
 * After waiting delatTime seconds, sets AnimNum and plays one of four entrance clips chosen by the
 * 1-based animNum; the value 4 plays the batsman entrance.
 */
using UnityEngine;
using System.Collections;

public class FielderEntrance : MonoBehaviour {

   Animator fielderEntrance;
    public int animNum;
    public float delatTime;
    string[] animNames = new[] { "Fielder_Entrance_1", "Fielder_Entrance_2", "Fielder_Entrance_3", "Batsman_Entrance" };
    void Start () {
        fielderEntrance = GetComponent<Animator>();
        StartCoroutine(PlayAnimation());
	}

    IEnumerator PlayAnimation()
    {
        yield return new WaitForSeconds(delatTime);
        fielderEntrance.SetInteger("AnimNum", animNum);
        // animNum must be between 1 and 4 to index animNames.
        fielderEntrance.Play(animNames[animNum-1]);
    }

}
