/*
 * Runs the pause menu that GameUI.PauseBut opens with the time scale at zero. Start looks up the
 * scene references once, and every button handler shares them. Resume, sound, score card, forfeit
 * and quit handlers switch panels. A confirmed forfeit clears saved match data, records the loss,
 * then leaves by a route chosen by game mode.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
using UnityEngine;


public class GamePauseUI : MonoBehaviour
{
    GameSceneUIManager gameSceneUIManager;
    GameManager gm;
    SaveLoadGameData saveLoadGameData;
    MatchData md;


    public GameObject soundDialogueBox;
    public GameObject[] gamePauseButs;

    public Slider bgmSlider;
    public Slider effectsSlider;

    AudioController ac;



    void Start()
    {
        gm = FindObjectOfType<GameManager>();
        gameSceneUIManager = FindObjectOfType<GameSceneUIManager>();
        saveLoadGameData = FindObjectOfType<SaveLoadGameData>();
        md = FindObjectOfType<MatchData>();
        ac = FindObjectOfType<AudioController>();

    }

    void Update()
    {
        
    }
    public void ResumeBut()
    {
        // Undoes the zero time scale set when pausing, since deltaTime-driven movement and
        // WaitForSeconds stay frozen until it is restored.
        Time.timeScale = 1;
        gm.gamePaused = false;
        gameSceneUIManager.gamePauseUI.SetActive(false);
        gameSceneUIManager.gameUI.SetActive(true);

    }
    public void BGMSoundChange()
    {
        // Lerp(1, 0, v) equals 1 - v, so the preference holds the inverse of the slider: a slider
        // at 0.25 saves 0.75.
        PlayerPrefs.SetFloat("BGMMuteVal", Mathf.Lerp(1, 0, bgmSlider.value));
        // The value is written before ac.Awake runs, so anything Awake reads from PlayerPrefs sees
        // the new setting.
        ac.Awake();
    }

    public void SoundEffectsChange()
    {
        PlayerPrefs.SetFloat("EffectsMuteVal", Mathf.Lerp(1, 0, effectsSlider.value));
        ac.Awake();
    }

    public void SoundBut()
    {
        // Locks the pause buttons while the dialog is open; SoundOkBut unlocks them.
        GamePauseButInteractableStatus(false);
        soundDialogueBox.SetActive(true);

        // Reverses the stored inverse, so a saved 0.75 shows as 0.25; a missing key reads as 0 and
        // puts the slider at 1.
        bgmSlider.value = Mathf.Lerp(1, 0, PlayerPrefs.GetFloat("BGMMuteVal"));
        effectsSlider.value = Mathf.Lerp(1, 0, PlayerPrefs.GetFloat("EffectsMuteVal"));

    }
    public void SoundOkBut()
    {
        soundDialogueBox.SetActive(false);
        GamePauseButInteractableStatus(true);
    }

    void GamePauseButInteractableStatus(bool status)
    {
        for (int i = 0; i < gamePauseButs.Length; i++)
        {
            gamePauseButs[i].GetComponent<Button>().interactable = status;
        }

    }

    public void ScoreBoard()
    {
        gameSceneUIManager.gamePauseUI.SetActive(false);
        gameSceneUIManager.scoreCardUI.SetActive(true);
        gameSceneUIManager.ScoreBoardUI();
    }

    public void ForFeitBut()
    {
        gameSceneUIManager.gamePauseUI.SetActive(false);
        gameSceneUIManager.forfeitConfirmpanel.SetActive(true);
    }
    public void QuitBut()  
    {
        // The time scale is global and would otherwise stay at zero in the loaded scene.
        Time.timeScale = 1;
        SceneLoad.LoadMethod("MainMenu", this);
    }
    public void ForfeitConfirm_OkBut()
    {
        SquadSelectionUI.currentTeamPlayersList = new List<Player>();

        File.Delete(saveLoadGameData.squadXmlPath);
        saveLoadGameData.DeleteAllThePlayerPrefsKey_Match();
        gm.matchOverStatus = "Lost";
        gm.oppMatchOverStatus = "Won";

        // Passes the current over's ball count so the per-ball preference keys are removed.
        saveLoadGameData.DeleteEachBAllPlayerPrefskey(md.CurrentOverBallscount);
        // Campaign skips the match-over screen and goes straight to its own scene below.
        if (GameMode_UI.gameMode != (int)GameMode.Campaign)
        {
            StartCoroutine(gm.MatchOverUI());
        }
       
        saveLoadGameData.DeleteAllThePlayerPrefsKey_Match();

        ForfeitScript forFeitScript = new ForfeitScript();


        // Custom and campaign modes restore the time scale before switching scene; tour mode stays
        // here, ends the current over and passes the forfeit to the post-match setup.
        if (GameMode_UI.gameMode == (int)GameMode.CUSTOM_MODE)
        {
            Time.timeScale = 1;
            forFeitScript.FriendlyForfeit();
            SceneManager.LoadScene("GameMode");

        }
        else if (GameMode_UI.gameMode == (int)GameMode.Campaign)
        {
            Time.timeScale = 1;
            SceneManager.LoadScene("Campaign");
        }
        else if (GameMode_UI.gameMode == (int)GameMode.TOUR_MODE)
        {
            BallMovement ballmovement = FindObjectOfType<BallMovement>();
            gm.gamePaused = false;
            ballmovement.currentBallOver = true;
            gm.SetTourPostMatchData(forFeitScript,true);
        }
    }
    public void ForFeitConfirm_CancelBut()
    {
        gameSceneUIManager.forfeitConfirmpanel.SetActive(false);
        gameSceneUIManager.gamePauseUI.SetActive(true);
    }
}
