/*
 * Dresses the pitch backdrop: picks the stadium top and sky sprites from the GameManager's stadium
 * index and match time, and builds a translucent TV screen with a sprite mask at a per-stadium
 * position. Three logos, a fixed one and the two teams', are scaled to fit the screen, stacked
 * above it and fed through a queue. An endless coroutine slides one logo down through the screen,
 * holds it, then moves it back above the rest. Awake's steps must keep their order, since the
 * screen tables are sized from the loaded stadium sprites and the logos depend on team indexes
 * from the GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class GamePitchBackground : MonoBehaviour
{
    public Sprite renritixLogo;
    Sprite[] staTopSprites,sponsorsSprites,teamImagesLogo;
    public Color cloudNightColor;
    public Sprite[] staSkySprites;
    /// <summary>
    /// Read by team index: 0 fits a logo to the screen height, any other value fits it to the width
    /// (see SetSize).
    /// </summary>
    int[] spriteTypesValue = new int[] {0,1,0,1,1,1,1,0,1,1,0,0};
    GameObject sky;

    GameManager gm;

    Vector3[] stadiumScreenPos;
    Vector3[] stadiumScreenScale;

    Queue<GameObject> tvScreenQueue;
    List<GameObject> tvScreenList;
    public GameObject tv;
    Vector3 currentSizeScreen;
    Vector3 currentTvPos;
    /// <summary>
    /// Share of the screen's height and width that a logo is allowed to fill.
    /// </summary>
    float borderHeightReductionPercent;

    public AnimationCurve tvMovementCurve;
    float tvSpeed;
    float waitTime;
    int[] spriteTypes;
    float heightTv;

    int stadiumTopIndex=0;




    void Awake()
    {
        gm = FindObjectOfType<GameManager>();
        borderHeightReductionPercent = 80f;
        // At 0.25 one slide takes about four seconds of scaled time if the movement curve reaches
        // 1 at time 1; each logo then holds for waitTime seconds.
        tvSpeed = 0.25f;
        waitTime = 10f;

        tvScreenQueue = new Queue<GameObject>();
        tvScreenList = new List<GameObject>();

        LoadStadiumSprites();
        LoadSponsorsSprites();
        LoadTvScreenSize();
        // The sky is child 2 and the stadium top child 1 of this object, so both depend on the
        // hierarchy order.
        sky = transform.GetChild(2).transform.gameObject;
        SetStadiumTop(gm.stadiumIndex);
        SetSky();
        
    }

    void Start()
    {
        if(GameManager.matchStart == 0)
        {
            LoadTv();
        }
    }

    void Update()
    {
        // The W key steps the shown stadium top through the sprites by its own counter, separate
        // from gm.stadiumIndex.
        if (Input.GetKeyDown(KeyCode.W))
        {
            stadiumTopIndex++;
            stadiumTopIndex = MathExtension.LoopNext(stadiumTopIndex, 10);
            SetStadiumTop(stadiumTopIndex);
        }
    }

    public void LoadTv()
    {
        DefaultTvScreen();
        StartCoroutine(SponsorsImgMovement());
    }

    void LoadStadiumSprites()
    {
        object[] staSpriteLoad;
        // Stadium indexes refer to the order in which Resources.LoadAll returns these sprites.
        staSpriteLoad = Resources.LoadAll("Textures/Stadium_Top", typeof(Sprite));
        staTopSprites = new Sprite[staSpriteLoad.Length];

        for (int i = 0; i < staSpriteLoad.Length; i++)
        {
            staTopSprites[i] = (Sprite)staSpriteLoad[i];
        }
    }

    void LoadSponsorsSprites()
    {
        object[] teamLogoSpriteLoad;
        teamLogoSpriteLoad = Resources.LoadAll("Textures/TeamLogo", typeof(Sprite));
        teamImagesLogo = new Sprite[teamLogoSpriteLoad.Length];

        for (int i = 0; i < teamLogoSpriteLoad.Length; i++)
        {
            teamImagesLogo[i] = (Sprite)teamLogoSpriteLoad[i];
        }

        sponsorsSprites = new Sprite[3];
        sponsorsSprites[0] = renritixLogo;
        // Team indexes pick logos directly, so the TeamLogo folder must hold more sprites than the
        // highest team index.
        sponsorsSprites[1] = teamImagesLogo[gm.playerTeamIndex];
        sponsorsSprites[2] = teamImagesLogo[gm.oppTeamIndex];
    }

    void SetStadiumTop(int staIndex)
    {
        transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = staTopSprites[staIndex];
    }

    void SetSky()
    {
        sky.GetComponent<SpriteRenderer>().sprite = staSkySprites[gm.matchTime];
        // Match time 1 also tints every cloud child with the night colour; other values leave the
        // clouds as they are.
        if (gm.matchTime == 1)
        {
            for (int i = 0; i < sky.transform.childCount; i++)
            {
                sky.transform.GetChild(i).GetComponent<SpriteRenderer>().color = cloudNightColor;
            }
        }

    }

    void LoadTvScreenSize()
    {
        // Both tables get one slot per loaded stadium top, but only slots 0 to 9 are filled, so at
        // least ten sprites must load; any further slots stay zero.
        stadiumScreenPos = new Vector3[staTopSprites.Length];
        stadiumScreenScale = new Vector3[staTopSprites.Length];

        stadiumScreenPos[0] = new Vector3(0.473f, 1.926f, 0f);
        // Position is in world units; scale holds the screen's pixel width and height, which
        // DefaultTvScreen turns into a texture.
        stadiumScreenScale[0] = new Vector3(134, 70, 1f);

        stadiumScreenPos[1] = new Vector3(-0.028f, 2.838f, 0);
        stadiumScreenScale[1] = new Vector3(150, 63, 1);

        stadiumScreenPos[2] = new Vector3(-0.028f, 2.52f, 0);
        stadiumScreenScale[2] = new Vector3(150, 63, 1);

        stadiumScreenPos[3] = new Vector3(-0.061f, 1.973f, 0f);
        stadiumScreenScale[3] = new Vector3(205, 85, 1f);

        stadiumScreenPos[4] = new Vector3(-0.127f, 2.459f, 0f);
        stadiumScreenScale[4] = new Vector3(160, 81, 1f);

        stadiumScreenPos[5] = new Vector3(-0.014f, 3.304f, 0f);
        stadiumScreenScale[5] = new Vector3(160, 73, 1f);

        stadiumScreenPos[6] = new Vector3(-0.107f, 3.118f, 0f);
        stadiumScreenScale[6] = new Vector3(180, 62, 1f);

        stadiumScreenPos[7] = new Vector3(-0.047f, 3.238f, 0f);
        stadiumScreenScale[7] = new Vector3(118, 55, 1f);

        stadiumScreenPos[8] = new Vector3(-0.023f, 3.505f, 0f);
        stadiumScreenScale[8] = new Vector3(200, 100, 1f);

        stadiumScreenPos[9] = new Vector3(0f, 1.78f, 0f);
        stadiumScreenScale[9] = new Vector3(135, 58, 1f);

    }

    void SetTVScreenHeightwidth()
    {
        currentSizeScreen = stadiumScreenScale[gm.stadiumIndex];
        currentTvPos = stadiumScreenPos[gm.stadiumIndex];
    }

     void DefaultTvScreen()
    {
        tv.transform.position = stadiumScreenPos[gm.stadiumIndex];
        // For stadium 0 this is a 134 by 70 white texture, which at 100 pixels per unit gives a
        // 1.34 by 0.70 unit screen.
        Texture2D texture = new Texture2D((int)stadiumScreenScale[gm.stadiumIndex].x, (int)stadiumScreenScale[gm.stadiumIndex].y);

        for (int i = 0; i < texture.width; i++)
            for (int j = 0; j < texture.height; j++)
                texture.SetPixel(i, j, Color.white);

        tv.GetComponent<SpriteRenderer>().color = new Color(Color.white.r, Color.white.g, Color.white.b, 0.65f);
        texture.Apply();
        Sprite screenSprite = Sprite.Create(texture, new Rect(0, 0, stadiumScreenScale[gm.stadiumIndex].x, stadiumScreenScale[gm.stadiumIndex].y), new Vector2(0.5f, 0.5f), 100f);
        tv.GetComponent<SpriteRenderer>().sprite = screenSprite;
        // The same sprite serves as the mask, so logos set to VisibleInsideMask show only within
        // the screen.
        tv.GetComponent<SpriteMask>().sprite = screenSprite;

        // These copies must be set before CreateTvscreenObj, which measures from them.
        SetTVScreenHeightwidth();

        CreateTvscreenObj();
    }

    void CreateTvscreenObj()
    {
        // Moves the screen centre's screen point down by half the stored height and converts back,
        // then doubles the world-space gap to get the full screen height in world units; the width
        // is found the same way.
        Vector2 currentProPos = MathExtension.ScreenToWorld(MathExtension.WorldToScreen(currentTvPos) - new Vector2(0f, currentSizeScreen.y / 2));
        float currentHeightProPer = (currentTvPos.y - currentProPos.y) * 2;

        Vector2 currentWidthPro = MathExtension.ScreenToWorld(MathExtension.WorldToScreen(currentTvPos) - new Vector2(currentSizeScreen.x / 2, 0f));
        float currentWidthProPer = (currentTvPos.x - currentWidthPro.x)*2;

        spriteTypes = new int[sponsorsSprites.Length];
 
        // The fixed logo is always fitted by height; each team logo uses its team's entry.
        spriteTypes[0]=0;
        spriteTypes[1] = spriteTypesValue[gm.playerTeamIndex];
        spriteTypes[2] = spriteTypesValue[gm.oppTeamIndex];


        for (int i = 0; i < sponsorsSprites.Length; i++)
        {
            GameObject sponsor = new GameObject();
            sponsor.name = "Sponsors " + (i + 1);
            sponsor.AddComponent<SpriteRenderer>();
            sponsor.GetComponent<SpriteRenderer>().sprite = sponsorsSprites[i];
            sponsor.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
            sponsor.GetComponent<SpriteRenderer>().sortingLayerName = "UI";
            sponsor.GetComponent<SpriteRenderer>().sortingOrder = 0;


            Bounds boundSize = sponsor.GetComponent<SpriteRenderer>().sprite.bounds;
            boundSize.size = SetSize(sponsorsSprites[i], MathExtension.PercentToValue(borderHeightReductionPercent, currentHeightProPer), MathExtension.PercentToValue(borderHeightReductionPercent, currentWidthProPer), spriteTypes[i]);
            // Scale is target size over native bounds, so a wanted width of 1.0 on a sprite 2.0
            // units wide gives 0.5.
            sponsor.transform.localScale = new Vector3(boundSize.size.x / sponsor.GetComponent<SpriteRenderer>().sprite.bounds.size.x, boundSize.size.y / sponsor.GetComponent<SpriteRenderer>().sprite.bounds.size.y, 1);

            tvScreenList.Add(sponsor);
        }

        // Positions and queues the logos only after all three exist.
        SetPosition();
    }
    /// <summary>
    /// Fixes one side and derives the other from the sprite's aspect: for a 2 by 1 sprite with
    /// height 0.4 and width 1, type 0 gives (0.8, 0.4) and type 1 gives (1.0, 0.5).
    /// </summary>
    public Vector2 SetSize(Sprite spr, float height, float width, int type)
    {
        Vector2 size = new Vector2(width, height);
        if (type == 0)
        {
            size.x = height * (spr.bounds.size.x / spr.bounds.size.y);
        }
        else
        {
            size.y = width * (spr.bounds.size.y / spr.bounds.size.x);
        }

        return size;
    }

    IEnumerator SponsorsImgMovement()
    {
        // Dequeue needs a filled queue, which SetPosition fills inside DefaultTvScreen before
        // LoadTv starts this coroutine.
        tvScreenList = new List<GameObject>();

        while (true)
        {
            float interpolateval = 0;

            GameObject currentSprite = tvScreenQueue.Dequeue();
            // The list now holds the waiting logos in queue order so they can follow the moving
            // one.
            tvScreenList = tvScreenQueue.ToList<GameObject>();

            // The destination is one step below the screen, so the moving logo passes through the
            // masked area and out of it.
            Vector2 Target = tv.transform.position - new Vector3(0f, heightTv, 0f);

            Vector3 startpos = currentSprite.transform.position;

            // Runs until the accumulated time reaches 1, sampling the curve each frame for the
            // blend between start and target.
            do
            {
                Vector3 lastpos = currentSprite.transform.position;

                interpolateval += Time.deltaTime * tvSpeed;

                currentSprite.transform.position = Vector3.Lerp(startpos, Target, tvMovementCurve.Evaluate(interpolateval));

                // This frame's displacement is applied to every waiting logo, so the stack keeps
                // its spacing while it scrolls.
                lastpos = currentSprite.transform.position - lastpos;
                for (int i = 0; i < tvScreenList.Count; i++)
                {
                    tvScreenList[i].transform.position += lastpos;
                }

                yield return new WaitForEndOfFrame();

            } while (interpolateval < 1);

            yield return new WaitForSeconds(waitTime);

            // After the hold, the logo goes one step above the last waiting one and is re-queued
            // to come round again; this needs at least one other logo in the list.
            currentSprite.transform.position = tvScreenList[tvScreenList.Count - 1].transform.position + new Vector3(0f, heightTv,0f);
            tvScreenQueue.Enqueue(currentSprite);

            yield return new WaitForEndOfFrame();
        }

    }

    void SetPosition()
    {
        // One step is the screen's pixel height as a share of 600 times the camera's full
        // orthographic height: with size 5 and height 70, 2 * 5 * 70 / 600 ≈ 1.17 units.
        heightTv = 2 * Camera.main.orthographicSize*(currentSizeScreen.y/600f);

        for (int i = 0; i < tvScreenList.Count; i++)
        {
            // Logo i sits i + 1 steps above the screen and is queued in that order, so the lowest
            // one moves first.
            tvScreenList[i].transform.position = tv.transform.position + new Vector3(0f, heightTv * (i + 1), 0f);
            tvScreenQueue.Enqueue(tvScreenList[i]);
        }
    }
}
