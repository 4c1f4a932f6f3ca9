/*
 * Runs the campaign level select screen. It gathers the level buttons from the panel parents and
 * colours and textures each one by its objective and lock state. The player swipes between three
 * panels of twelve levels. PlayerPrefs "CampaignLevel" holds the highest unlocked 0-based level;
 * when unlockNewLevel is set, Start raises it by one and plays an opening effect on that button.
 * Picking a level copies its squad list from resources to the path held by CamPaignManager, then
 * loads the news scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using UnityEngine.UI;

public class CamPaignUI : MonoBehaviour
{
    public GameObject[] campaignParent;
    List<GameObject> campaignLists;
    public Sprite[] objectivesSprites;
    public Texture[] objectiveTextures;
    CamPaignManager cm;
    string fileName;
    string currentDataxmlPath;
    public Color[] camPaignColors;
    public Color lockColor;
    public Texture lockImg;
    /// <summary>
    /// Set elsewhere to ask for an unlock on the next Start; Start clears it when done.
    /// </summary>
    public static bool unlockNewLevel = false;

    Touch touch;

    public GameObject parent;
    IEnumerator parentMove;

    Vector3 startPos;
    int currentPanel;
    /// <summary>
    /// Distance between panels; panel n sits at x = −n × widthDiff.
    /// </summary>
    int widthDiff;

    public AnimationCurve movementCurve;
    bool movement;

    public GameObject selectedRadio;

    /// <summary>
    /// Least horizontal touch movement in one frame that counts as a swipe.
    /// </summary>
    float sensitivity;

    private void Awake()
    {
        sensitivity = 7f;
        // Records campaign as the current game mode for code in other scenes.
        GameMode_UI.gameMode = (int)GameMode.Campaign;
        widthDiff = 1000;

        GetCampaignObjects();
        // LoadCampaignUI runs in Start and reads the objective list that CamPaignManager loads in
        // its own Awake.
        cm = FindObjectOfType<CamPaignManager>();

        SetDefaultParentPosition();
        SelectedRadioStatus();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackBut();
        }
        if (Input.touchCount >= 1)
        {
            touch = Input.GetTouch(0);
            var downPosition = (Vector3)Input.GetTouch(0).position;

            if (touch.phase == TouchPhase.Moved)
            {
                // A rightward drag goes to the previous panel and a leftward drag to the next. The
                // panel stays within 0–2, and the movement flag blocks a new swipe while a slide
                // is running.
                if (touch.deltaPosition.x > sensitivity && currentPanel > 0 && !movement)
                {
                    currentPanel--;
                    Debug.Log("Left");
                    StartCoroutine(ParentMovement(new Vector3(-currentPanel * widthDiff, parent.transform.localPosition.y, 0f)));
                }
                if (touch.deltaPosition.x < -sensitivity && currentPanel < 2 && !movement)
                {
                    currentPanel++;
                    Debug.Log("RightSwipe");
                    StartCoroutine(ParentMovement(new Vector3(-currentPanel * widthDiff, parent.transform.localPosition.y, 0f)));
                }
            }
        }
    }

    /// <summary>
    /// Slides the panel parent to endPos along movementCurve. acc grows by 2 per second, and the
    /// loop ends only once the curve returns 1 or more.
    /// </summary>
    IEnumerator ParentMovement(Vector3 endPos)
    {
        movement = true;
        float interpolate = 0f;
        float acc = 0f;
        int speed = 2;
        Vector3 startPos = parent.transform.localPosition;
        do
        {
            acc += speed * Time.deltaTime;
            interpolate = movementCurve.Evaluate(acc);
            Debug.Log(interpolate);
            parent.transform.localPosition = Vector3.Lerp(startPos, endPos, interpolate);
            yield return new WaitForEndOfFrame();
        }
        while (interpolate < 1f);
        movement = false;

        // The page indicator changes only after the slide ends.
        SelectedRadioStatus();
    }

    private void Start()
    {
        if (unlockNewLevel)
        {
            // The stored level is raised before LoadCampaignUI, so the new level's button is drawn
            // unlocked. LockOpen then replays its icon fade from the next end of frame.
            PlayerPrefs.SetInt("CampaignLevel", PlayerPrefs.GetInt("CampaignLevel") + 1);
            StartCoroutine(LockOpen(PlayerPrefs.GetInt("CampaignLevel")));
        }

        LoadCampaignUI();

        unlockNewLevel = false;
    }

    /// <summary>
    /// Flattens the children of every panel parent, in order, into one list, so list index i is
    /// level i and lines up with campObjList[i].
    /// </summary>
    void GetCampaignObjects()
    {
        campaignLists = new List<GameObject>();

        for (int i = 0; i < campaignParent.Length; i++)
        {
            for (int j = 0; j < campaignParent[i].transform.childCount; j++)
            {
                campaignLists.Add(campaignParent[i].transform.GetChild(j).gameObject);
            }
        }
    }

    void LoadCampaignUI()
    {
        for (int i = 0; i < campaignLists.Count; i++)
        {
            int objectiveId = cm.campObjListData.campObjList[i].objId;
            // A level is open when its index is at most the stored "CampaignLevel". With no stored
            // value GetInt returns 0, so only level 0 is open.
            bool isLocked = i <= PlayerPrefs.GetInt("CampaignLevel") ? false : true;

            campaignLists[i].GetComponent<Button>().interactable = isLocked ? false : true;

            for (int j = 0; j < campaignLists[i].transform.childCount; j++)
            {
                GameObject child = campaignLists[i].transform.GetChild(j).gameObject;
                // Child slots in each level button: 1 is the background image, 2 the objective
                // icon and 4 the level number label; other children are left alone.
                switch (j)
                {
                    case 1:
                        // objectiveId indexes both camPaignColors and objectiveTextures, so both
                        // need an entry for every objId in the data.
                        child.GetComponent<Image>().color = !isLocked ? camPaignColors[objectiveId] : lockColor;
                        break;
                    case 2:
                        // MatInstance gives each icon its own material in Awake, so only this
                        // button's icon changes.
                        Material mat = child.GetComponent<Image>().material;
                        mat.mainTexture = !isLocked ? objectiveTextures[objectiveId] : lockImg;
                        if (!isLocked)
                        {
                            // These two objective icons get their own size, and for RUN_CHASE a
                            // position too, in place of the prefab's.
                            if (objectiveId == MissionType.SIX_HITTING)
                            {
                                child.GetComponent<RectTransform>().sizeDelta = new Vector2(35f, 45f);
                            }
                            else if (objectiveId == MissionType.RUN_CHASE)
                            {
                                child.GetComponent<RectTransform>().sizeDelta = new Vector2(65f, 65f);
                                child.GetComponent<RectTransform>().localPosition = new Vector3(2.7f, 13.6f, 0);
                            }
                        }
                        break;
                    case 4:
                        // Shows the level number counting from 1.
                        child.GetComponent<Text>().text = (i + 1).ToString();
                        break;
                    default:
                        break;
                }
            }
        }
    }

    public void CamPaignBut(int campaignNO)
    {
        CamPaignManager.camPaignNO = campaignNO;
        CamPaignManager.isMatchStart = true;

        // Removes the squad file left by an earlier campaign before writing the chosen one.
        if (File.Exists(cm.campaignXmlPath))
        {
            File.Delete(cm.campaignXmlPath);
        }

        ForfeitScript currentForfeit = new ForfeitScript();
        currentForfeit.CampaignForfeit();

        fileName = "CamPaign_" + CamPaignManager.camPaignNO.ToString();

        // Reads "CamPaignXml/CamPaign_<n>" from resources and saves it as the squad list that the
        // match scene reads.
        TextAsset objText = Resources.Load("CamPaignXml/" + fileName) as TextAsset;
        var serializer = new XmlSerializer(typeof(SquadListData));
        SquadListData s = new SquadListData();
        s = serializer.Deserialize(new StringReader(objText.text)) as SquadListData;
        s.Save(cm.campaignXmlPath);

        SceneLoad.LoadMethod("CampaignNews", this);
    }

    IEnumerator LockOpen(int index)
    {
        yield return new WaitForEndOfFrame();
        {
            float acc = 0f;
            float speed = 1f;

            int objId = cm.campObjListData.campObjList[index].objId;

            // Level index maps to panel index / 12 and button index % 12, e.g. level 13 is button
            // 1 on panel 1. The icon's _TransVal then rises from 0 to 1 over one second.
            Material mat = campaignParent[index / 12].transform.GetChild(index % 12).transform.GetChild(2).GetComponent<Image>().material;
            mat.mainTexture = objectiveTextures[objId];
            campaignParent[index / 12].transform.GetChild(index % 12).transform.GetChild(1).GetComponent<Image>().color = camPaignColors[objId];
            do
            {
                acc += Time.deltaTime * speed;
                acc = Mathf.Clamp01(acc);
                mat.SetFloat("_TransVal", acc);

                yield return new WaitForEndOfFrame();
            } while (acc < 1f);
        }
    }

    void SetDefaultParentPosition()
    {
        // Opens on the panel holding the highest unlocked level, e.g. level 15 gives panel 1;
        // anything from 24 up stays on panel 2.
        currentPanel = Mathf.Clamp(PlayerPrefs.GetInt("CampaignLevel") / 12, 0, 2);
        parent.transform.localPosition = new Vector3(-currentPanel * widthDiff, parent.transform.localPosition.y, 0f);
    }

    public void BackBut()
    {
        SceneLoad.LoadMethod("MainMenu", this);
    }

    public void SelectedRadioStatus()
    {
        // Each child of selectedRadio is a page marker; its first child shows only for the current
        // panel.
        for (int i = 0; i < selectedRadio.transform.childCount; i++)
        {
            if (currentPanel == i)
            {
                selectedRadio.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                selectedRadio.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
}
