/*
 * Pre-match screen for a friendly game. Awake loads the team logos and shows the two teams chosen
 * in FriendlyUI, sized by MathExtension.SetSize. PlayBut reads the day or night toggle and saves
 * the target score, the teams, the time and the stadium under F-prefixed PlayerPrefs keys, the
 * same keys ForfeitScript.FriendlyForfeit deletes. It then loads GameScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendlyMatchScheduleUI : MonoBehaviour 
{
		public Image playerTeam;
		public Image oppTeam;
		Sprite[] teamImagesLogo;
		public Toggle day;
		public Toggle night;
    	/// <summary>
    	/// Static, so the value outlives this screen: 0 for day, 1 for night.
    	/// </summary>
    	public static int friendlyMatchTime;
		void Awake(){
			LoadTeamLogos();
			// The FriendlyUI team indexes are used directly into the logo array, so they rely on
			// the order in which LoadAll returns the sprites.
			playerTeam.sprite=teamImagesLogo[FriendlyUI.friendly_PlayerTeamIndex];  
			playerTeam.gameObject.GetComponent<RectTransform>().sizeDelta=MathExtension.SetSize(teamImagesLogo[FriendlyUI.friendly_PlayerTeamIndex]);
			oppTeam.sprite=teamImagesLogo[FriendlyUI.friendly_OppTeamIndex];
			oppTeam.gameObject.GetComponent<RectTransform>().sizeDelta=MathExtension.SetSize(teamImagesLogo[FriendlyUI.friendly_OppTeamIndex]);
		}
   
        void Start () 
		{
        
		}

        void Update () 
		{
        
		}
		
		void LoadTeamLogos(){
			object[] loadedIcons=Resources.LoadAll("Textures/TeamLogo",typeof(Sprite));
			teamImagesLogo=new Sprite[loadedIcons.Length];
			for (int i = 0; i < loadedIcons.Length; i++) 
			{
				teamImagesLogo [i] = (Sprite)loadedIcons [i];
			}
		}

        

        

        public void PlayBut()
        {

            // Clears the UpgradeUI present card count and replaces its hold indexes with a new
            // two-element array of zeros before the match starts.
            UpgradeUI.presentsCardCount = 0;
            UpgradeUI.presentCardHoldIndex = new int[2];
			GetMatchtimeActiveToggle();
			GameManager.matchStart=1;
            PlayerPrefs.SetInt("FTargetScore", SquadManager.targetScore);
			PlayerPrefs.SetInt("FPlayerTeamIndex",FriendlyUI.friendly_PlayerTeamIndex);
            PlayerPrefs.SetInt("FOppTeamIndex",FriendlyUI.friendly_OppTeamIndex);
            PlayerPrefs.SetInt("FMatchTime", friendlyMatchTime);
            PlayerPrefs.SetInt("FMatchLocation",FriendlyUI.friendly_StadiumIndex);
			SceneLoad.LoadMethod("GameScene", this);
        }

        /// <summary>
        /// If neither toggle is on, the previous static value is kept.
        /// </summary>
        void GetMatchtimeActiveToggle(){
			if (day.isOn) {
				friendlyMatchTime=0;
			} 
			else if(night.isOn)
			{
				friendlyMatchTime=1;
			}
		}
}
