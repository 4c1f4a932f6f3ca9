/*
 * Switches a cheerleader Animator between its idle state and numbered dance states, setting
 * CheerAnimNum to match before playing the state by name.
 */
using UnityEngine;

public class CheerGirlAnimation : MonoBehaviour
{
    Animator cheerAnim;

    void Awake()
    {
        cheerAnim = GetComponent<Animator>();
    }

    public void CheerGirlIdleAnimation()
    {
        cheerAnim.SetInteger("CheerAnimNum", 0);
        cheerAnim.Play("CheerGirl_Idle");
    }

    public void CheerGirlDanceAnimation(int animationNum)
    {
        cheerAnim.SetInteger("CheerAnimNum", animationNum);
        // The state name is built from the number, e.g. 2 plays "CheerGirl_Dance_2".
        cheerAnim.Play("CheerGirl_Dance_" + animationNum.ToString());
    }
}
