using UnityEngine;
using System.Runtime.InteropServices;
	
	public class iOSBridge : MonoBehaviour
	{	
#if UNITY_IOS	// only compile these methods for iOS


		[DllImport("__Internal")]
		public static extern void loadInterstitialAd(string adUnitID);
		private static void loadInterstitialAd()
		{
		    loadInterstitialAd("VDOPIA - TEST");
		}

		[DllImport("__Internal")]
		public static extern void showAd(string adUnitID);
		private static void showAd()
		{
			showAd();
		}

		[DllImport("__Internal")]
		public static extern void loadRewardlAd(string adUnitID);
		private static void loadRewardlAd()
		{
			loadRewardlAd("VDOPIA - TEST");
		}  

		[DllImport("__Internal")]
		public static extern void showRewardAd(int rewardAmount, string rewardName, string userId, string secretKey);
		private static void showRewardAd()
		{
			showRewardAd();
		}


		[DllImport("__Internal")]
		public static extern void SetAdRequestUserParams(string age,string  birthDate,string gender,string marital,string ethnicity,string dmaCode,string postal, string  curPostal,string latitude,string longitude);		
		private static void SetAdRequestUserParams()
		{
			SetAdRequestUserParams();			
		}
		
		[DllImport("__Internal")]
		public static extern void SetAdRequestAppParams(string appName,string  pubName,string appDomain,string  pubDomain,string storeUrl,string iabCategory);	
		private static void SetAdRequestAppParams()
		{
			SetAdRequestAppParams();			
		}

#endif
	}
