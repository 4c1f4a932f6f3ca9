/*
 * Caches the object's Animator in Awake; the idle call clears IsBowled and plays StumpDefault,
 * while the bowled call sets IsBowled and plays Stump.
 */
using UnityEngine;

public class StumpAnim : MonoBehaviour
{
    private void Awake()
    {
        this.stumpAnimator = base.GetComponent<Animator>();
    }

    public void PlayIdleStumAnimation()
    {
        this.stumpAnimator.SetBool("IsBowled", false);
        this.stumpAnimator.Play("StumpDefault");
    }

    public void PlayStumpAnimation()
    {
        this.stumpAnimator.SetBool("IsBowled", true);
        this.stumpAnimator.Play("Stump");
    }

    private Animator stumpAnimator;
}
