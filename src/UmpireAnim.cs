/*
 * Plays umpire signals on an Animator: idle sets the integer parameter to 0, and signals 1 to 3
 * set it and play the matching state.
 */
using UnityEngine;

public class UmpireAnim : MonoBehaviour
{

	private Animator umpireAnim;
	string[] umpireAnimNames = new string [] {"Umpire_Four", "Umpire_Six","Umpire_out"};
	public Vector3 initPos;

	void  Awake ()
	{
		umpireAnim = GetComponent<Animator>();
		initPos = transform.position;
	}

	public void  UmpireIdle ()
	{
		umpireAnim.SetInteger("UmpireParamVal", 0);
		umpireAnim.Play("Umpire_Idle");
	}

	public void  UmpireAnimation ( int animNum  )
	{
		if(animNum == 0)
			return;

		umpireAnim.SetInteger("UmpireParamVal", animNum);
		// Signal n plays array entry n minus 1, so only 1 to 3 fit.
		umpireAnim.Play(umpireAnimNames[animNum -1]);
	}

	public void SetUmpirePosition (Vector3 umpirePos)
	{
		transform.position = umpirePos;
	}
}
