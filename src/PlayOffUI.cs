/*
 * Fills in the playoff bracket once the league stage is over, and otherwise hides it. When the
 * saved league match count reaches 9, it hides the points table and puts team logos into eight
 * bracket image slots. Slots 0–3 take the logos of the first four entries of the schedule's
 * playoff list, found by team name. Slots 4–7 take logos indexed directly by saved PlayerPrefs
 * values for the second qualifier and final, and the value 99 selects the placeholder sprite
 * instead. Every image is also resized to its sprite through the schedule's SetSize.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayOffUI : MonoBehaviour
{

    /// <summary>
    /// Supplies the playoff list, the logo array, the name-to-index lookup and sprite sizing, so it
    /// must be assigned before Start runs.
    /// </summary>
    public TournamentMatchScheduleUI tourMtchSched;
    /// <summary>
    /// Bracket image slots; Start writes indices 0 through 7, so the array needs at least eight
    /// entries.
    /// </summary>
    public Image[] fixtureSpr;
    public GameObject pointsTable;
    /// <summary>
    /// Placeholder shown in any of slots 4–7 whose saved team index is 99.
    /// </summary>
    public Sprite tbdSpr;
    // Use this for initialization
    void Start()
    {
        // Uses >= rather than ==, so the bracket still shows once the count passes 9; a missing
        // key reads as 0 and hides the panel.
        if (PlayerPrefs.GetInt("TournamentLeagueMatchCount") >= 9)
        {
            // Slots 0–3 read finalTeams[0] to finalTeams[3], so the playoff list needs at least
            // four entries here.
            List<TourPointsTable> finalTeams = tourMtchSched.playoffList;
            Debug.Log(PlayerPrefs.GetInt("QualifierSecond1"));
            for (int i = 0; i < finalTeams.Count; i++)
            {
                Debug.Log(finalTeams[i].teamName);
            }
            pointsTable.SetActive(false);
            // Each of the first four slots turns a playoff entry's name into a logo index through
            // GetTeamIndex, then sizes the image to that same logo.
            fixtureSpr[0].sprite = tourMtchSched.teamImagesLogo[tourMtchSched.GetTeamIndex(finalTeams[0].teamName)];
            fixtureSpr[0].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tourMtchSched.teamImagesLogo[tourMtchSched.GetTeamIndex(finalTeams[0].teamName)]);
            fixtureSpr[1].sprite = tourMtchSched.teamImagesLogo[tourMtchSched.GetTeamIndex(finalTeams[1].teamName)];
            fixtureSpr[1].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tourMtchSched.teamImagesLogo[tourMtchSched.GetTeamIndex(finalTeams[1].teamName)]);
            fixtureSpr[2].sprite = tourMtchSched.teamImagesLogo[tourMtchSched.GetTeamIndex(finalTeams[2].teamName)];
            fixtureSpr[2].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tourMtchSched.teamImagesLogo[tourMtchSched.GetTeamIndex(finalTeams[2].teamName)]);
            fixtureSpr[3].sprite = tourMtchSched.teamImagesLogo[tourMtchSched.GetTeamIndex(finalTeams[3].teamName)];
            fixtureSpr[3].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tourMtchSched.teamImagesLogo[tourMtchSched.GetTeamIndex(finalTeams[3].teamName)]);

            // The saved value is used directly as an index into teamImagesLogo, so it must be a
            // valid logo index unless it is 99; for example QualifierSecond0 = 3 shows
            // teamImagesLogo[3] in slot 4.
            if (PlayerPrefs.GetInt("QualifierSecond0") != 99)
            {
                Debug.Log(PlayerPrefs.GetInt("QualifierSecond0"));
                fixtureSpr[4].sprite = tourMtchSched.teamImagesLogo[PlayerPrefs.GetInt("QualifierSecond0")];
                fixtureSpr[4].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tourMtchSched.teamImagesLogo[PlayerPrefs.GetInt("QualifierSecond0")]);
            }
            else
            {
                fixtureSpr[4].sprite = tbdSpr;
                fixtureSpr[4].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tbdSpr);
            }
            

            if (PlayerPrefs.GetInt("QualifierSecond1") != 99)
            {
                Debug.Log(PlayerPrefs.GetInt("QualifierSecond1"));
                fixtureSpr[5].sprite = tourMtchSched.teamImagesLogo[PlayerPrefs.GetInt("QualifierSecond1")];
                fixtureSpr[5].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tourMtchSched.teamImagesLogo[PlayerPrefs.GetInt("QualifierSecond1")]);
            }
            else
            {
                fixtureSpr[5].sprite = tbdSpr;
                fixtureSpr[5].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tbdSpr);
            }

            // Final0 and Final1 fill slots 6 and 7 under the same 99 rule as the qualifier slots.
            if (PlayerPrefs.GetInt("Final0") != 99)
            {
                Debug.Log(PlayerPrefs.GetInt("Final0"));
                fixtureSpr[6].sprite = tourMtchSched.teamImagesLogo[PlayerPrefs.GetInt("Final0")];
                fixtureSpr[6].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tourMtchSched.teamImagesLogo[PlayerPrefs.GetInt("Final0")]);
            }
            else
            {
                fixtureSpr[6].sprite = tbdSpr;
                fixtureSpr[6].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tbdSpr);
            }

            if (PlayerPrefs.GetInt("Final1") != 99)
            {
                Debug.Log(PlayerPrefs.GetInt("Final1"));
                fixtureSpr[7].sprite = tourMtchSched.teamImagesLogo[PlayerPrefs.GetInt("Final1")];
                fixtureSpr[7].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tourMtchSched.teamImagesLogo[PlayerPrefs.GetInt("Final1")]);
            }
            else
            {
                fixtureSpr[7].sprite = tbdSpr;
                fixtureSpr[7].gameObject.GetComponent<RectTransform>().sizeDelta = tourMtchSched.SetSize(tbdSpr);
            }

        }
        else
        {
            // Before the league stage reaches the threshold, the bracket object disables itself
            // and the points table keeps its state.
            gameObject.SetActive(false);
        }
    }


}
