/*
 * Holds reward ad IDs for Android and iOS and a reward cash amount; it has no methods.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.UI;

public class ChocolateRewardAd : MonoBehaviour
{
	public string rewardAdIDAndroid;
	public string rewardAdIDIOS;

	int rewardCashAmount;
}
