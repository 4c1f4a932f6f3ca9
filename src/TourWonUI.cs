/*
 * Hides the continue button for eight seconds after this screen starts, then shows it; pressing it
 * loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class TourWonUI : MonoBehaviour
{
    public GameObject continueBut;

    float timeLimit;

    void Start()
    {
        continueBut.SetActive(false);
        timeLimit = 8;
        Invoke("ShowContinueBut", timeLimit);
    }

    void Update()
    {

    }

    public void ContinueBut()
    {
        SceneLoad.LoadMethod("MainMenu", this);
    }

    void ShowContinueBut()
    {
        continueBut.SetActive(true);
    }
}
