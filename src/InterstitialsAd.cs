/*
 * Requests an ad for a fixed placement id at scene start, unless NoAds is non-zero, which Inapp
 * sets after any purchase.
 */
using UnityEngine;

public class InterstitialsAd : MonoBehaviour {
  
    private string placementID;    
    public static bool isInterAd = false;

    // Use this for initialization
    void Start () {

        placementID = "icplInter";

        if(PlayerPrefs.GetInt("NoAds") == 0)
        {
           UniyAdManager.instance.RequestAd(placementID);
        }
        
    }  
    
}
