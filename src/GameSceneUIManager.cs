/*
 * Holds the scene's main UI panels as public objects that other scripts switch on and off.
 * Forwards calls to the score board, next-over and match-completed scripts it finds in Start.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Playables;

public class GameSceneUIManager : MonoBehaviour
{
    public GameObject gameUI;
    public GameObject scoreCardUI;
    public GameObject nextOverUI;
    public GameObject gamePauseUI;
    public GameObject forfeitConfirmpanel;
    public GameObject enranceUI;


    ScoreBoardUI scoreBoardUIScript;
    NextOverUI nextOverUIScript;
    MatchCompletedUI matchcompletedUIScript;
    AnimationManager am;

    public GameObject entranceUIDisplay;
    GameManager gm;

    void Start()
    {
        scoreBoardUIScript = FindObjectOfType<ScoreBoardUI>();
        nextOverUIScript = FindObjectOfType<NextOverUI>();
        matchcompletedUIScript = FindObjectOfType<MatchCompletedUI>();
        am = FindObjectOfType<AnimationManager>();
        gm = FindObjectOfType<GameManager>();
    }

    
    public void ScoreBoardUI()
    {
        scoreBoardUIScript.ScoreBoardLoad();
    }

    public void NextOverUI()
    {
        nextOverUIScript.NextOverUILoad();
    }
    
    /// <summary>
    /// Shows the match-completed panel with its card elements only on a win, then hides the
    /// animated background. The player dress colours are set before the panel content loads.
    /// </summary>
    public void MatchCompledUI()
    {
        matchcompletedUIScript.MatchComplterUIActiveStatus(true);

        if (gm.Won)
        {
            matchcompletedUIScript.CardElementsActiveStatus(true);
        }
        else
        {
            matchcompletedUIScript.CardElementsActiveStatus(false);
        }

        am.BackGroundActive(false);
        matchcompletedUIScript.SetPlayerImgDressColor();
         matchcompletedUIScript.MatchCompletedUILoad();

       
    }

}
