using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

/// <summary>
/// Single persistent ad manager: the first instance to wake becomes the static instance and survives
/// scene loads.
/// </summary>
public class UniyAdManager : MonoBehaviour {

	public static UniyAdManager instance;
    public string rewardId;

	private bool isRewardAd;

    void Awake()
    {
		// A later load of the scene brings another manager; the one kept from the first load stays.
		if(instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		Initialize();
		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}

	public void Initialize() {
		Advertisement.Initialize("YOUR_GAME_ID", false);
	}

	public void RequestAd(string zoneId)
	{
		// The reward flag is set per request, so a later non-reward ad clears it before its result
		// arrives.
		isRewardAd = zoneId == rewardId ? true : false;

		StartCoroutine(PlayUnityAd(zoneId));
	}

	/// <summary>
	/// Polls once per frame until the placement is ready, then shows it; there is no timeout, so an
	/// ad that never loads keeps this coroutine running.
	/// </summary>
	private IEnumerator PlayUnityAd(string id)
	{
		do
		{
			yield return new WaitForEndOfFrame();
			Debug.Log("Loading");
		} while(!Advertisement.IsReady(id));
		ShowAd(id);
	}

	public void ShowAd(string pid)
	{
		Debug.Log(Advertisement.IsReady(pid));
		Advertisement.Show(pid, new ShowOptions
		{
			resultCallback = HandleAdResult
		});
	}

	private void HandleAdResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
         		Debug.Log("AdFinished");
		  // Only a finished reward ad grants cash, through the VungleRewardAds in the current
		  // scene; if that scene has none, FindObjectOfType returns null.
		  if(isRewardAd)
		  {
			FindObjectOfType<VungleRewardAds>().onAdFinishedEvent();
		  }
				break;
			case ShowResult.Skipped:
				Debug.Log("AdSkipped");
				break;
			case ShowResult.Failed:
				Debug.Log("AdFailed");
				break;
		}
	}	

}
