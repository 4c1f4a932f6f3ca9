using UnityEngine;

/// <summary>
/// Plays the cup animation chosen by num, set per object in the inspector.
/// </summary>
public class CupPlayer : MonoBehaviour {

    Animator cupAnim;
    public int num;
	// Use this for initialization
	void Start () {
        cupAnim = GetComponent<Animator>();
        // The Animator transitions on AnimNum, so num must match a state in its controller.
        cupAnim.SetInteger("AnimNum", num);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
