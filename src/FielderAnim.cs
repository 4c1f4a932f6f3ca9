/*
 * Animates one fielder sprite. Awake records the starting position and scale, which FielderManager
 * later mirrors from. Start tints the kit with the opponent team's colors and a fixed skin color.
 * PlayFielderAnim takes a 1-based number, picks the clip, step count and step speed from three
 * parallel tables, and a coroutine advances the animator's "Count" float. Only animation 1 returns
 * to idle on its own; the others stay on their last step until PlayFielderIdleAnim is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FielderAnim : MonoBehaviour {
   
    Animator fielderAnim;
    public float speed;
    public SpriteRenderer fielderBodyRend;
    public SpriteRenderer[] fielderHandRend;
    public SpriteRenderer[] fielderPantRend;
    public SpriteRenderer fielderCap;
    public SpriteRenderer[] fielderSkinRend;
    ColorAttribute colorAttrib;
    public Vector3 initialPos;
    public Vector3 initialScale;
    public int fielderJumAnimCount = 2;
    public int fielderCatchAnimCount = 3;
    /// <summary>
    /// Parallel tables indexed by animation number minus 1, so valid numbers are 1 to 6.
    /// </summary>
    int[] countValues = new[] { 3, 6, 7, 7, 7, 7 };
    int[] speedValues = new[] { 10, 10, 5, 5, 10, 10 };
    string[] animName= new[] { "Fielding", "Fielder_Catche_1", "Fielder_Catche_2", "Fielder_Catche_3", "Fielder_Jump_1", "Fielder_Jump_2" };
    int animationNum;

    void Awake()
    {
        initialPos = transform.position;
        initialScale = transform.localScale;
        fielderAnim = GetComponent<Animator>();
        colorAttrib = FindObjectOfType<ColorAttribute>();
    }

	void Start () 
	{
        SetFielderDressColor();
        SetFielderSkinColor();
	}

    void Update()
    {
      
    }

    public void SetFielderDressColor()
    {
           // The shirt, cap, hand and pant colors all come from the same opponent team index in
           // ColorAttribute.
           fielderBodyRend.color = colorAttrib.shirtColor[GameManager.instance.oppTeamIndex] ;
           fielderCap.color = colorAttrib.shirtColor[GameManager.instance.oppTeamIndex];
        for (int i = 0; i < fielderHandRend.Length;i++) 
        {
            fielderHandRend[i].color = colorAttrib.handColor[GameManager.instance.oppTeamIndex];
        }
        for (int i = 0; i < fielderPantRend.Length; i++)
        {
            fielderPantRend[i].color = colorAttrib.PantColor[GameManager.instance.oppTeamIndex];
        }

    }

    void SetFielderSkinColor()
    {
        // Every fielder uses skin color index 2.
        int skinIndex = 2;
        for (int i = 0; i < fielderSkinRend.Length; i++)
        {
            fielderSkinRend[i].color = colorAttrib.skinColor[skinIndex];
        }

    }

    /// <summary>
    /// Example: animNum 5 plays "Fielder_Jump_1" with speed 10 and count 7, so Count steps from 1
    /// to 7 at 0.2 second intervals.
    /// </summary>
    public void PlayFielderAnim(int animNum)
    {
        fielderAnim.SetInteger("FielderParamVal", animNum);
        speed = speedValues[animNum-1];
        fielderAnim.Play(animName[animNum-1]);
        animationNum = animNum - 1;
        StartCoroutine(FielderAnimation(countValues[animNum - 1]));
    }

    /// <summary>
    /// Reads speed on every step, so a change to the public field takes effect mid-animation.
    /// </summary>
    IEnumerator FielderAnimation(int count)
    {
        for (int i = 0; i < count; i++)
        {
            fielderAnim.SetFloat("Count", i + 1);
            yield return new WaitForSeconds(speed*0.02f);
        }
        if (animationNum == 0)
        {
            PlayFielderIdleAnim();
        }

    }

    public void PlayFielderIdleAnim()
    {
        fielderAnim.SetFloat("Count", 0);
        fielderAnim.SetInteger("FielderParamVal", 0);
        fielderAnim.Play("Fielder_Idle");
    }

}
