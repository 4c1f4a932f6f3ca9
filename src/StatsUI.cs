/*
 * Shows lifetime records saved in PlayerPrefs: fours, sixes, sixes and high scores per format,
 * matches won and lost, TWon and the best run rate. Each stat's Text is the first child of a child
 * of statsObj, so slot order follows the hierarchy. Unset keys show 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsUI : MonoBehaviour
{
    private void Awake()
    {
        this.GetStatsTxtComponents();
    }

    private void Start()
    {
        // Writes slots 0 to 11, so statsObj needs at least twelve children.
        this.statsTxt[0].text = PlayerPrefs.GetInt("Total4").ToString();
        this.statsTxt[1].text = PlayerPrefs.GetInt("Total6").ToString();
        this.statsTxt[2].text = PlayerPrefs.GetInt("Total6In5overs").ToString();
        this.statsTxt[3].text = PlayerPrefs.GetInt("Total6In10overs").ToString();
        this.statsTxt[4].text = PlayerPrefs.GetInt("Total6In20overs").ToString();
        this.statsTxt[5].text = PlayerPrefs.GetInt("PlayerHS5").ToString();
        this.statsTxt[6].text = PlayerPrefs.GetInt("PlayerHS10").ToString();
        this.statsTxt[7].text = PlayerPrefs.GetInt("PlayerHS20").ToString();
        this.statsTxt[8].text = PlayerPrefs.GetInt("TotalMatchWon").ToString();
        this.statsTxt[9].text = PlayerPrefs.GetInt("TotalMatchLose").ToString();
        this.statsTxt[10].text = PlayerPrefs.GetInt("TWon").ToString();
        this.statsTxt[11].text = PlayerPrefs.GetFloat("HSRunRate").ToString();
    }

    public void BackBut()
    {
        SceneLoad.LoadMethod("MainMenu", this);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.BackBut();
        }
    }

    /// <summary>
    /// Sizes the array to statsObj's child count and takes the Text from each child's first child.
    /// </summary>
    private void GetStatsTxtComponents()
    {
        this.statsTxt = new Text[this.statsObj.transform.childCount];
        for (int i = 0; i < this.statsObj.transform.childCount; i++)
        {
            this.statsTxt[i] = this.statsObj.transform.GetChild(i).GetChild(0).GetComponent<Text>();
        }
    }

    public GameObject statsObj;

    private Text[] statsTxt;
}
