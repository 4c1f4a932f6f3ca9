/*
 * Shows a one-time tutorial overlay: the screen is dimmed except for a rectangle over one focus
 * object, a hand icon points at that object, and a text box closes the tutorial when tapped. Start
 * computes a scale factor, creates the prefab copies before CreateAlpha (which uses the hide image
 * and the dialogue box), and places the hand last. While the overlay is up, only buttons named
 * like the focus object stay clickable; TutClose makes them all clickable again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;


public class TourTutorial : MonoBehaviour
{
    public GameObject tutDialogueBoxPrefab;
    public GameObject tutHandIconPrefab;
    public GameObject tutHideImgPrefab;
    public GameObject TaptoContinueBut;
    GameObject tutHideImg;                 
    GameObject tutHandIcon;
    GameObject tutDialogueBox;
    /// <summary>
    /// Every Button found when the overlay was built; filled in CreateAlpha and read again by
    /// TutClose.
    /// </summary>
    Button[] allBut;
    /// <summary>
    /// Screen width divided by 1024; scales sizes and offsets that were laid out for a 1024x600
    /// reference.
    /// </summary>
    float aspRatio;
    Vector2 refResol;


    public GameObject parentCanVas;

    public GameObject focusOb;



    private void Awake()
    {
        // Removes the tutorial once it has been completed; otherwise it is kept only when the
        // stored league match count is exactly 1.
        if (PlayerPrefs.GetInt("TourTutorial") == 1)
        {
            Destroy(gameObject);
        }
        else
        {
            if (PlayerPrefs.GetInt("TournamentLeagueMatchCount") != 1)
                Destroy(gameObject);
        }

    }

    void Start()
    { 
        refResol = new Vector2(1024, 600);
        // Lerp with t = 0 returns its first argument, so only the width counts: a 2048-pixel-wide
        // screen gives 2.0 whatever its height.
        aspRatio = Mathf.Lerp(Screen.width / refResol.x, Screen.height / refResol.y, 0);

        CreateTutObjects();

        CreateAlpha(focusOb);


        SetTutHandPosition();
    }

    void CreateTutObjects()
    {
        tutHideImg = Instantiate(tutHideImgPrefab);
        tutHandIcon = Instantiate(tutHandIconPrefab);
        tutDialogueBox = Instantiate(tutDialogueBoxPrefab);


        // Set the same scale for text box and hand icon depending on the resolution of the Screen.
        tutDialogueBox.transform.localScale = new Vector3(aspRatio, aspRatio, 1);
        tutHandIcon.transform.localScale = new Vector3(aspRatio, aspRatio, 1);

        tutHideImg.transform.SetParent(parentCanVas.transform);
        tutHideImg.GetComponent<RectTransform>().localPosition = Vector3.zero;

        tutHandIcon.transform.SetParent(parentCanVas.transform);
        tutDialogueBox.transform.SetParent(parentCanVas.transform);


        

        RectTransform tutDialoguerectTransform = tutDialogueBox.GetComponent<RectTransform>();

        tutDialoguerectTransform.sizeDelta = new Vector2(520, 280);

        tutDialogueBox.transform.GetChild(1).GetComponent<RectTransform>().localPosition = Vector3.zero;
        tutDialogueBox.transform.GetChild(1).GetComponent<RectTransform>().localPosition = new Vector3(0, 100, 0);
        //text gameobject
        tutDialogueBox.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(5000,100);
        tutDialogueBox.transform.GetChild(0).GetComponent<RectTransform>().localPosition = Vector3.zero;
        tutDialogueBox.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(22, 54, 0);
        tutDialogueBox.transform.GetChild(0).GetComponent<Text>().text = "Every Match the Player Energy will be decreased to 1 point.You can refill it by using the Energy Card.";

        tutDialoguerectTransform.localPosition = Vector3.zero;

        // Anchors the box to the middle of the parent's right edge, then moves it left by half its
        // 520-unit width, which is 260 units.
        tutDialoguerectTransform.anchorMin = new Vector2(1f, 0.5f);
        tutDialoguerectTransform.anchorMax = new Vector2(1f, 0.5f);

        tutDialoguerectTransform.localPosition = tutDialogueBox.GetComponent<RectTransform>().localPosition - new Vector3(tutDialogueBox.GetComponent<RectTransform>().sizeDelta.x / 2, 0, 0);
    }

    public void TutClose()
    {
        // This flag makes Awake destroy the tutorial in later scenes, so it is shown only once.
        PlayerPrefs.SetInt("TourTutorial", 1);
        for (int i = 0; i < allBut.Length; i++)
            allBut[i].interactable = true;
        Debug.Log("S");
        DestroyTutObj();
        SceneManager.LoadScene("SquadSelection");
    }

    public void CreateAlpha(GameObject focusObj)
    {
        // Moves the focus object directly under the canvas, so the anchor-based position computed
        // below refers to the canvas itself.
        focusObj.transform.SetParent(parentCanVas.transform);


        Image tutalphaImg = tutHideImg.GetComponent<Image>();
        tutalphaImg.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        //set all ui butts interactable false and // intrct focus obj
        allBut = FindObjectsOfType<Button>();
        EnableFocusBut(focusObj);

        Texture2D result = new Texture2D(Screen.width, Screen.height);

        //copy properties of focus object
        RectTransform focusObjRectTransform = Instantiate(focusObj.GetComponent<RectTransform>());

        //show focus Obj Area Only
        //scale for diffrnt resolution
        focusObjRectTransform.anchoredPosition = new Vector2(focusObjRectTransform.anchoredPosition.x * aspRatio,
            focusObjRectTransform.anchoredPosition.y * aspRatio);
        focusObjRectTransform.sizeDelta = new Vector2(focusObjRectTransform.sizeDelta.x * aspRatio, focusObjRectTransform.sizeDelta.y * aspRatio);

        // Centre of the focus area in pixels, found as the anchor fraction times the screen size
        // plus the scaled offset: anchorMin (0.5, 0.5) with offset (100, 0) and aspRatio 2 on a
        // 2048x1200 screen gives (1224, 600).
        Vector2 focusObjPos = new Vector2(focusObjRectTransform.anchorMin.x * Screen.width + focusObjRectTransform.anchoredPosition.x,
            focusObjRectTransform.anchorMin.y * Screen.height + focusObjRectTransform.anchoredPosition.y);

        //focus area overhead
        float overhead = 0;
        for (int i = 0; i < Screen.width; i++)
        {
            for (int j = 0; j < Screen.height; j++)
            {
                // Pixels strictly inside the copy's rect, centred on focusObjPos and widened by
                // overhead, stay fully transparent; all other pixels get black at half alpha.
                if (i > focusObjPos.x - ((overhead + focusObjRectTransform.rect.width) / 2)
                    && i < focusObjPos.x + ((overhead + focusObjRectTransform.rect.width) / 2)
                    && j > focusObjPos.y - ((overhead + focusObjRectTransform.rect.height) / 2)
                    && j < focusObjPos.y + ((overhead + focusObjRectTransform.rect.height) / 2))
                {
                    result.SetPixel(i, j, new Color(0, 0, 0, 0f));
                }
                else
                {
                    result.SetPixel(i, j, new Color(0, 0, 0, .5f)); //0.5 gives alpha
                }
            }
        }

        Destroy(focusObjRectTransform.gameObject);

        // SetPixel changes only the CPU copy of the texture; Apply uploads the pixels before the
        // sprite is built from them.
        result.Apply();

        tutalphaImg.sprite = Sprite.Create(result, new Rect(0, 0, result.width, result.height), new Vector2(0.5f, 0.5f));

        tutDialogueBox.AddComponent<Button>();
        tutDialogueBox.GetComponent<Button>().onClick.AddListener(TutClose);

        GameObject taptoContinue = Instantiate(TaptoContinueBut);
        taptoContinue.transform.SetParent(tutDialogueBox.transform);
        taptoContinue.GetComponent<RectTransform>().localPosition = Vector3.zero;
        taptoContinue.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
        taptoContinue.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
    }

    private void EnableFocusBut(GameObject focusobj)
    {
        for (int i = 0; i < allBut.Length; i++)
        {
            // Buttons are matched by GameObject name, so every button that shares the focus
            // object's name stays clickable.
            if (allBut[i].gameObject.name.Equals(focusobj.name))
            {
                allBut[i].interactable = true;
            }
            else
            {
                allBut[i].interactable = false;
            }
        }
    }

    private void SetTutHandPosition()
    {
        // Starts at the focus object's centre, drops half its scaled height and then half the
        // hand's scaled height, so the two sit edge to edge when both pivots are centred.
        tutHandIcon.transform.position = focusOb.GetComponent<RectTransform>().position - new Vector3(0, (focusOb.GetComponent<RectTransform>().sizeDelta.y * aspRatio) / 2, 0) - new Vector3(0, (tutHandIcon.GetComponent<RectTransform>().sizeDelta.y * aspRatio) / 2, 0);
    }

    private void DestroyTutObj()
    {
        Destroy(tutHideImg);
        Destroy(tutDialogueBox);
        Destroy(tutHandIcon);
    }

}
