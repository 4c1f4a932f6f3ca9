/*
 * Drives the settings scene. The two sliders store inverted mute values in PlayerPrefs and make
 * the audio controller reapply them. Escape or the back button returns to the main menu. The reset
 * flow disables the other controls while a confirmation panel is open. Confirming forfeits any
 * enrolled tournament or friendly, clears PlayerPrefs, deletes the listed XML save files and
 * reloads the main menu.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SettingsUI : MonoBehaviour {

	private AudioController ac;
	public Slider bgmSlider,otherSounds;
	public GameObject resetUI,backBut;
	void Start(){
		ac = FindObjectOfType<AudioController> ();
		// Stored values are mute amounts, so slider = 1 - stored. For example, a stored 0.25 shows
		// as 0.75.
		bgmSlider.value = 1-PlayerPrefs.GetFloat ("BGMMuteVal");
		otherSounds.value = 1-PlayerPrefs.GetFloat ("EffectsMuteVal");

	}
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			BackBut ();
		}
	}
	public void BackBut(){
		SceneLoad.LoadMethod ("MainMenu", this);
	}
	public void ResetDataBut(){
		InteractableStatus (false);
		resetUI.SetActive (true);
	}
	void InteractableStatus(bool status){
		bgmSlider.interactable = status;
		otherSounds.interactable = status;
		backBut.GetComponent<Button> ().interactable = status;
	}
	/// <summary>
	/// The forfeits run first, while the saved data still exists.
	/// </summary>
	public void Reset_OkBut(){
		//Forfeiting the player from the tournament and friendly if he has enrolled.
		ForfeitScript fs = new ForfeitScript ();
		fs.TournamentForfeit ();
		fs.FriendlyForfeit ();
		//deleting all the save file data
		PlayerPrefs.DeleteAll ();
		DeleteAllFiles (); 
		SceneManager.LoadScene ("MainMenu");
	}
	public void Reset_CancelBut(){
		InteractableStatus (true);
		resetUI.SetActive (false);
	}
	//this method is invoked when there is a change in the bgm slider value.
	public void BGMSoundChange(){
		// Lerp(1, 0, v) equals 1 - v. A slider at 0.8 stores 0.2. Awake is called again to apply
		// the new level.
		PlayerPrefs.SetFloat ("BGMMuteVal", Mathf.Lerp (1, 0, bgmSlider.value));
		ac.Awake ();
	}
	public void SoundEffectsChange(){
		PlayerPrefs.SetFloat ("EffectsMuteVal", Mathf.Lerp (1, 0, otherSounds.value));
		ac.Awake ();
	}
	//deleting all the xml files
	void DeleteAllFiles(){
		string[] fileNames = new string[9];
		fileNames [0] = "TContractPlayers.xml";
		fileNames [1] = "TourEnergy.xml";
		fileNames [2] = "PlayerCustomName.xml";
		fileNames [3] = "TourHighScore.xml";
		fileNames [4] = "PointsTable.xml";
		fileNames [5] = "FContractPlayers.xml";
		fileNames [6] = "Friendly_SquadList.xml";
		fileNames [7] = "CamPaign_SquadList.xml";
		fileNames [8] = "Tournament_SquadList.xml";
		for (int i = 0; i < fileNames.Length; ++i) {
			string filePath;
			// In the Windows editor the files live under Application.dataPath, and everywhere else
			// under persistentDataPath. Files that do not exist are skipped.
			if (Application.platform == RuntimePlatform.WindowsEditor)
			{
				filePath = Path.Combine(Application.dataPath, fileNames[i]);
			}
			else
				filePath = Path.Combine(Application.persistentDataPath, fileNames[i]);

			if (File.Exists (filePath)) {
				File.Delete (filePath);
			}
		}
	}
}
