/*
 * Shows a run of news items, each a title and a body, for the chosen campaign, then loads the next
 * scene. Awake loads the news and objective data, turns the root "BGM" object back on, picks which
 * items to show and sets the year label. Start then runs NewsShow, which calls UpdateUI once per
 * item. Each item stays for up to five seconds or until SkipBut is pressed. The next scene depends
 * on CamPaignManager.isMatchStart and the campaign number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CamPaignNewsUI : MonoBehaviour
{

    public Text newsTitleTxt;
    public Text newsContentTxt;

    private CampaignObjListData campObjListData;
    private CampNewsListData campNewsListData;

    private int newsLength;
    private bool IsSkipButPressed;

    private int startIndex;
    private float timeLimit;

    private string[] newsTitles;
    private string[] newsContent;

    private int textPositionDiff;
    private int titleLines;
    private int charsPerLine;

    private Vector3 newsContentInitPos;

    int[] matchYears;
    public Text year;

    void Awake()
    {
        // Saved once so UpdateUI can put the body back in place before shifting it below a long
        // title.
        newsContentInitPos = newsContentTxt.GetComponent<RectTransform>().localPosition;
        textPositionDiff = 30;
        // A fixed characters-per-line count used to guess how many lines the title takes; it is
        // not measured from the text layout.
        charsPerLine = 35;
        timeLimit = 5.0f;

        // An object marked DontDestroyOnLoad moves into the DontDestroyOnLoad scene, so that
        // scene's root objects become reachable, including the persistent "BGM". The temporary
        // object is destroyed by the loop below.
        GameObject dummy = new GameObject();
        dummy.name = "Temp";
        DontDestroyOnLoad(dummy);
        GameObject[] rootGameObjects = dummy.scene.GetRootGameObjects();

        for (int i = 0; i < rootGameObjects.Length; i++)
        {
            if (rootGameObjects[i].name.Equals("BGM"))
            {
                rootGameObjects[i].SetActive(true);
            }
            else if (rootGameObjects[i].name.Equals("Temp"))
            {
                Destroy(rootGameObjects[i]);
            }
        }

        if (campObjListData == null)
        {
            campObjListData = new CampaignObjListData();
            campObjListData = campObjListData.Load();
        }

        if (campNewsListData == null)
        {
            campNewsListData = new CampNewsListData();
            campNewsListData = campNewsListData.Load();
        }

        // When a match is about to start, only item 0 is shown. Otherwise items run from index 1
        // to the end of the header array, e.g. 4 headers show items 1, 2 and 3.
        if (CamPaignManager.isMatchStart)
        {
            newsLength = 1;
            startIndex = 0;
        }
        else
        {
            startIndex = 1;
            // camPaignNO is 1-based here, so campaign 1 reads entry 0 of campNewsList.
            newsLength = campNewsListData.campNewsList[CamPaignManager.camPaignNO - 1].campMatchNewsHeader.Length;
        }

        LoadCurrentObjString();
        SetYear();
    }

    void Start()
    {
        StartCoroutine(NewsShow(startIndex));
    }

    void SetYear()
    {
        // Each entry is the first campaign number of a year band: campaigns 1–4 give 2008, 5–7
        // give 2009, and 33 or more give 2018. A number below 1 matches no branch and leaves the
        // label as it is.
        matchYears = new int[] { 1, 5, 8, 12, 16, 21, 25, 28, 33 };
        if (CamPaignManager.camPaignNO >= matchYears[0] && CamPaignManager.camPaignNO < matchYears[1])
        {
            year.text = "2008";
        }
        else if (CamPaignManager.camPaignNO >= matchYears[1] && CamPaignManager.camPaignNO < matchYears[2])
        {
            year.text = "2009";
        }
        else if (CamPaignManager.camPaignNO >= matchYears[2] && CamPaignManager.camPaignNO < matchYears[3])
        {
            year.text = "2010";
        }
        else if (CamPaignManager.camPaignNO >= matchYears[3] && CamPaignManager.camPaignNO < matchYears[4])
        {
            year.text = "2011";
        }
        else if (CamPaignManager.camPaignNO >= matchYears[4] && CamPaignManager.camPaignNO < matchYears[5])
        {
            year.text = "2012";
        }
        else if (CamPaignManager.camPaignNO >= matchYears[5] && CamPaignManager.camPaignNO < matchYears[6])
        {
            year.text = "2013";
        }
        else if (CamPaignManager.camPaignNO >= matchYears[6] && CamPaignManager.camPaignNO < matchYears[7])
        {
            year.text = "2014";
        }
        else if (CamPaignManager.camPaignNO >= matchYears[7] && CamPaignManager.camPaignNO < matchYears[8])
        {
            year.text = "2015";
        }
        else if (CamPaignManager.camPaignNO >= matchYears[8])
        {
            year.text = "2018";
        }

    }

    void LoadCurrentObjString()
    {
        int currentLevelNews = campNewsListData.campNewsList[CamPaignManager.camPaignNO - 1].campMatchNewsHeader.Length;

        newsTitles = new string[currentLevelNews];
        newsContent = new string[currentLevelNews];

        // Assigning the arrays makes them refer to the news data's own arrays. Title i pairs with
        // body i.
        newsTitles = campNewsListData.campNewsList[CamPaignManager.camPaignNO - 1].campMatchNewsHeader;
        newsContent = campNewsListData.campNewsList[CamPaignManager.camPaignNO - 1].campMatchNews;
    }

    void UpdateUI(int typeIndex)
    {
        newsContentTxt.GetComponent<RectTransform>().localPosition = newsContentInitPos;

        newsTitleTxt.text = newsTitles[typeIndex];
        newsContentTxt.text = newsContent[typeIndex];

        // Integer division counts the extra title lines. A 70-character title gives 2, which moves
        // the body down 2 × 30 = 60 units; a 34-character title gives 0 and no shift.
        titleLines = newsTitleTxt.text.Length / charsPerLine;
        newsContentTxt.GetComponent<RectTransform>().localPosition = new Vector3(newsContentInitPos.x, newsContentInitPos.y - (titleLines * textPositionDiff), 0f);
    }

    IEnumerator NewsShow(int index)
    {
        int count = index;
        while (true)
        {
            UpdateUI(count);

            float startTime = Time.time;

            // Checks the skip flag every frame for up to timeLimit seconds. A skip ends only the
            // current item's wait, because the flag is cleared right after.
            do
            {
                if (IsSkipButPressed)
                {
                    break;
                }
                yield return new WaitForEndOfFrame();
            }
            while (Time.time - startTime < timeLimit);

            IsSkipButPressed = false;
            count++;

            // Stops once the item at index newsLength − 1 has been shown.
            if (count == newsLength)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }

        // Goes to GameScene when a match is starting, to TournamentWon after campaign 36, and
        // otherwise back to the campaign menu.
        if (CamPaignManager.isMatchStart)
        {
            SceneLoad.LoadMethod("GameScene", this);
        }
        else if(CamPaignManager.camPaignNO == 36)
        {
            SceneLoad.LoadMethod("TournamentWon", this);
        }
        else
        {
            SceneLoad.LoadMethod("CamPaign", this);
        }
    }

    public void SkipBut()
    {
        // NewsShow reads this flag each frame and clears it after moving to the next item.
        IsSkipButPressed = true;
    }
}
