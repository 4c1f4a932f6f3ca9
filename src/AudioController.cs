/*
 * Sets the volumes of tagged effect and BGM audio sources from saved mute values. Each stored
 * value is subtracted from 1, so 1 mutes the source, and an unsaved key reads as 0 and gives full
 * volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioController : MonoBehaviour {
	GameObject[] audSourceEffects;
	GameObject[] audSourceGameSceneBgm;

	public void Awake(){
		audSourceEffects = GameObject.FindGameObjectsWithTag ("EffectsSound");
		for (int i = 0; i < audSourceEffects.Length; i++) {
			audSourceEffects [i].GetComponent<AudioSource>().volume=1-PlayerPrefs.GetFloat("EffectsMuteVal");
		}
		audSourceGameSceneBgm=GameObject.FindGameObjectsWithTag("BGM");
		for (int i = 0; i < audSourceGameSceneBgm.Length; i++) {
			audSourceGameSceneBgm[i].GetComponent<AudioSource>().volume=1-PlayerPrefs.GetFloat("BGMMuteVal");
		}
	}
}
