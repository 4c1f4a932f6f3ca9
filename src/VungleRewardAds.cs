/*
 * Shows saved cash and, once a rewarded ad finishes, credits a reward, then counts the shown
 * amount up from cashOld along starDestCurve using the stored CashGain enumerator.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class VungleRewardAds : MonoBehaviour
{	
	public Text cashText;
	public AnimationCurve starDestCurve;

	float interpolate;  
	float acc;

	IEnumerator cashIncrease;
	int cashOld;
	public int rewardCash;
	public bool doubleReward = false;
	public GameObject rewardBut;

	private string zoneId;

	void Awake()
	{
		cashText.text = PlayerPrefs.GetInt("Cash").ToString();
	}

	void Start()
	{
		// Created here but started only by onAdFinishedEvent; Start also needs
		// UniyAdManager.instance to exist.
		cashIncrease = CashGain();
		zoneId = UniyAdManager.instance.rewardId;	
	}

	public IEnumerator CashGain ()
	{
		interpolate = 0; 
		acc = 0.5f;
		do
		{
			// interpolate goes up by acc times the frame time, so acc 0.5 makes the count-up take about
			// 2 seconds.
			interpolate += acc * Time.deltaTime ;
			if(doubleReward)
			{
				cashText.text = Mathf.RoundToInt(Mathf.Lerp(cashOld, 2*cashOld, starDestCurve.Evaluate(interpolate))).ToString();
			}
			else
			{
				cashText.text = Mathf.RoundToInt(Mathf.Lerp(cashOld, PlayerPrefs.GetInt("Cash") , starDestCurve.Evaluate(interpolate))).ToString();
			}
			cashText.text = MathExtension.TextToCash( cashText.text); 
			yield return new WaitForEndOfFrame();
		}while(interpolate < 1);
		// A fresh enumerator is stored so the next finished ad can start a new count.
		cashIncrease = CashGain();
		StopCoroutine(cashIncrease);
		
		if(!doubleReward){
			rewardBut.SetActive(true);
		}
	}

	public void onAdFinishedEvent()
	{		 
		rewardBut.SetActive(false);
		
		// With doubleReward the shown amount is added again and the count runs from it to twice
		// it, e.g. 500 to 1000.
		if(doubleReward)
		{
			cashOld = int.Parse(cashText.text); 
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + int.Parse(cashText.text));
		}
		else
		{
			cashOld = PlayerPrefs.GetInt("Cash"); 
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") +  rewardCash);
		}
		
		StartCoroutine(cashIncrease);
	}

	/// <summary>
	/// The reward button's handler: asks for the rewarded ad, whose finish calls onAdFinishedEvent.
	/// </summary>
	public void WatchAdBut()
	{
		UniyAdManager.instance.RequestAd(zoneId);
	}

}
