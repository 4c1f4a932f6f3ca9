/*
 * Drives the bowler sprite through a delivery. BowlerAnimationStart resets position and scale,
 * picks the Animator state for the bowling type and then runs two coroutines. One steps the
 * Animator's Count parameter frame by frame and clears isBowlingAnimPlaying after the release
 * frame; the other grows the bowler from startScale to endScale. The animPlayed flag blocks a new
 * start until the frame loop ends, and dress and skin colours come from ColorAttribute tables.
 */
using System.Collections;
using UnityEngine;

public class BowlerAnimation : MonoBehaviour
{
    public SpriteRenderer bowlerBodyRend;
    public SpriteRenderer[] bowlerHandRend;
    public SpriteRenderer[] bowlerPantRend;
    public SpriteRenderer[] bowlerSkinRend;
    Animator bowlerAnim;

    public int idleAnimationCount;
    public int speed;
    int currentBowlingCountVal;
    int[] bowlingAnimCountValues = new int[] { 13, 19 };//Bowling anim count
    int[] ballReleaseFrameCount = new int[] { 10, 15 };

    public Vector3 startScale;
    public Vector3 endScale;
    public bool isBowlingAnimPlaying;
    public GameObject ballPrefab;
    Vector3 initPos;
    ColorAttribute colorAttrib;
    public PlayerAnimation playerAnimScript;
    MatchData md;
    void Awake()
    {
        bowlerAnim = GetComponent<Animator>();
        md = FindObjectOfType<MatchData>();
        playerAnimScript = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAnimation>();
        BowlerIdle();
        // startScale and initPos are captured once here and restored by ResetBowlerPosition before
        // every delivery.
        startScale = transform.localScale;
        initPos = transform.position;
    }

    private void Start()
    {
        ballPrefab.GetComponent<BallMovement>().BallVisibleStatus(false);
        colorAttrib = FindObjectOfType<ColorAttribute>();
        SetBowlerDressColor();
    }

    public void BowlerIdle()
    {
        // Random.Range with int bounds excludes the maximum, so IdleAnimNum is 1 or 2.
        bowlerAnim.SetInteger("IdleAnimNum", UnityEngine.Random.Range(1, 3));
    }

    public void ResetBowlerPosition()
    {
        BowlerIdle();
        var multiply = md.currentBatsman.battingType.Equals("Right Handed") ? 1 : -1;
        // x is negated for left-handed batsmen, so the bowler starts on the opposite side.
        transform.position = new Vector3(initPos.x * multiply, initPos.y, initPos.z);
        transform.localScale = startScale;
    }

    bool animPlayed = false;
    public void BowlerAnimationStart(int bowlerType)
    {
        if (!animPlayed)
        {
            ResetBowlerPosition();
            bowlerAnim.SetFloat("Count", 0);
            bowlerAnim.SetBool("IsBowlerReady", true);
            bowlerAnim.Play("BowlDefault");
            bowlerAnim.SetInteger("BowlParamVal", bowlerType);
            bowlerAnim.Play("Bowling_" + bowlerType.ToString());
            // bowlerType is 1-based: type 1 plays 13 frames with release after frame 10, and type
            // 2 plays 19 with release after frame 15.
            currentBowlingCountVal = bowlingAnimCountValues[bowlerType - 1];
            StartCoroutine(PlayAnimation(currentBowlingCountVal, ballReleaseFrameCount[bowlerType - 1]));
            StartCoroutine(BowlingScale());
        }
    }

    /// <summary>
    /// Scale advances by 0.45 per second of Time.deltaTime, so the full change takes about 2.2 s,
    /// independent of the frame stepping.
    /// </summary>
    IEnumerator BowlingScale()
    {
        float speed = 0.45f;
        float acc = 0.0f;
        do
        {
            acc += speed * Time.deltaTime;
            transform.localScale = Vector3.Lerp(startScale, endScale, Mathf.Clamp(acc, 0, 1));
            yield return new WaitForEndOfFrame();
            Mathf.Clamp01(acc);
        } while (acc < 1f);
    }

    IEnumerator PlayAnimation(int count, int ballReleaseFrameCount)
    {
        isBowlingAnimPlaying = true;
        animPlayed = true;
        for (int i = 0; i < count; i++)
        {
            bowlerAnim.SetFloat("Count", i + 1);
            // With type 2, i runs 0–18 and sets Count 1–19; from i = 16 on, the playing flag stays
            // false and BallVisibleStatus(false) is called on every later frame.
            if (i > ballReleaseFrameCount)
            {
                isBowlingAnimPlaying = false;
                ballPrefab.GetComponent<BallMovement>().BallVisibleStatus(false);
            }
            // Each frame waits speed × 0.02 s, so a speed of 5 means 0.1 s per frame.
            yield return new WaitForSeconds(speed * 0.02f);
        }
        animPlayed = false;
        bowlerAnim.SetInteger("BowlParamVal", 0);
        bowlerAnim.Play("IdleDefault");

        BowlerIdle();
    }

    public void SetBowlerDressColor()
    {
        bowlerBodyRend.color = colorAttrib.shirtColor[GameManager.instance.oppTeamIndex];
        for (int i = 0; i < bowlerHandRend.Length; i++)
        {
            bowlerHandRend[i].color = colorAttrib.handColor[GameManager.instance.oppTeamIndex];
        }
        for (int i = 0; i < bowlerHandRend.Length; i++)
        {
            bowlerHandRend[i].color = colorAttrib.handColor[GameManager.instance.oppTeamIndex];
        }
        for (int i = 0; i < bowlerPantRend.Length; i++)
        {
            bowlerPantRend[i].color = colorAttrib.PantColor[GameManager.instance.oppTeamIndex];
        }
    }

    public void SetBowlerSkinColor(string skinColor)
    {
        int index = GetCurrentBowlerSkinIndex(skinColor);
        for (int i = 0; i < bowlerSkinRend.Length; i++)
        {
            bowlerSkinRend[i].color = colorAttrib.skinColor[index];
        }
    }

    private int GetCurrentBowlerSkinIndex(string skinColor)
    {
        // Returns 0 when the skin name is not in skinNames, so the first skin colour is the
        // fallback.
        int index = 0;
        for (int i = 0; i < colorAttrib.skinNames.Length; i++)
        {
            if (colorAttrib.skinNames[i].Equals(skinColor))
            {
                index = i;
                break;
            }
        }

        return index;
    }
}
