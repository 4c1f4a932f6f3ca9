/*
 * Runs the new-tournament screen, where the player picks a team logo and a 10- or 20-over format,
 * pays a one-time entry fee and starts a tournament. Without the "TBuy" flag, OkBut opens the
 * purchase canvas showing the fee. TourPurchaseOkBut deducts the cash, sets the flag and calls
 * OkBut again. This time OkBut saves the choices, rebuilds the points table and high-score XML
 * files, resets the stored qualifier and final values and loads player purchase. Static fields
 * carry the chosen team and format into other scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

public class TournamentNewStartUI : MonoBehaviour {
	 
	public Toggle overs10; 
	public Toggle overs20; 
	public Image myteamImg;
	public static int tournament_PlayerTeamIndex;
	/// <summary>
	/// Static, so it keeps its value across scene loads and Awake shows the last logo picked.
	/// </summary>
	public static int tournamentTeamSelectIndex = 0;  
	
	Sprite[] teamImagesLogo;

    TourPointTableListData tourPointsListData=null; 
	TourPlayerHighScoreListData tourPlayerHighScoreListData=null;

	
	public GameObject purchaseCanVas;
	int tournamentBuyAmountInitial=0;
	public Text totalCashTxt;

    public GameObject[] tourNewStartButs;
    public GameObject[] tourPurchaseButs;

	public Text tourEntryFeezTxt;
	
	/// <summary>
	/// 1 for 10 overs and 2 for 20 overs, used as a multiplier on the 25,000 base fee; stays 0
	/// until a toggle is read.
	/// </summary>
	int matchFormatIndex=0;

	public GameObject noCashUI;
	public Text remainCashTxt;

	void Awake()
	{
		GetMatchFormatActiveToggle();
		totalCashTxt.text=PlayerPrefs.GetInt("Cash").ToString();
		tournamentBuyAmountInitial=25000;
		LoadTeamLogos();
		myteamImg.sprite=teamImagesLogo[tournamentTeamSelectIndex];
		myteamImg.gameObject.GetComponent<RectTransform>().sizeDelta=MathExtension.SetSize(teamImagesLogo[tournamentTeamSelectIndex]);
	}


	void  Update () 
	 {
		 if(Input.GetKeyDown(KeyCode.Escape))
		 {
	         BackBut();
		 }
	 }
	 public static float tournament_MatchFormat; 
	 public void OkBut() 
     { 
		 if(PlayerPrefs.GetInt("TBuy")==1)
		 {
			GetMatchFormatActiveToggle();
			tournament_PlayerTeamIndex=tournamentTeamSelectIndex;
			PlayerPrefs.SetInt("TournamentPlayerTeamIndex", tournament_PlayerTeamIndex); 
			PlayerPrefs.SetFloat("TournamentMatchFormat",tournament_MatchFormat);
			// When the points table already exists, it and the high-score file are deleted first;
			// in either case both files are written fresh.
			if(!File.Exists(GameMode_UI.pointsTablePath))   //creating xml file for storing events points details
			{
				CreatePointsTableXml();
				CreateHighScoreXml();
			}
			else 
			{ 
				File.Delete(GameMode_UI.pointsTablePath);
                File.Delete(GameMode_UI.tourHighScoreXmlPath);

				CreatePointsTableXml();
				CreateHighScoreXml(); 
			}
			PlayerPrefs.SetInt("QualifierSecond0",99);
			PlayerPrefs.SetInt("QualifierSecond1",99);
			
			PlayerPrefs.SetInt("Final0",99);
			PlayerPrefs.SetInt("Final1",99);
			SceneLoad.LoadMethod("PlayerPurchase",this);
		 }
		 else
		 {
			 purchaseCanVas.SetActive(true);
				GetMatchFormatActiveToggle();
			 // The fee is matchFormatIndex times 25,000, which gives 25,000 for 10 overs and
			 // 50,000 for 20 overs.
			 tourEntryFeezTxt.text=MathExtension.TextToCash((matchFormatIndex*tournamentBuyAmountInitial).ToString());
			 TourNewStartButInteractableStatus(false);
		 }
	 }
	 public void BackBut() 
     {  
		 SceneLoad.LoadMethod("GameMode",this);
	 }
	 
	  void GetMatchFormatActiveToggle()
	 {
		// If neither toggle is on, both values keep whatever they held before.
		if(overs10.isOn)
		 {
			 matchFormatIndex=1;
			 tournament_MatchFormat=10;
		 }  
		 else if(overs20.isOn)
		 {
			 matchFormatIndex=2;
			 tournament_MatchFormat=20; 
		 }
	 }

	 public void PressBut(int index)
	 {
		 if(index==0)
		 {
		 	tournamentTeamSelectIndex--;
			// Index 0 steps back and any other index steps forward; the result goes through
			// MathExtension with the logo count before it is used to index the logo array.
			tournamentTeamSelectIndex=MathExtension.LoopPrev(tournamentTeamSelectIndex,teamImagesLogo.Length);
		 }
		 else 
		 {
		 	tournamentTeamSelectIndex++;
			tournamentTeamSelectIndex=MathExtension.LoopNext(tournamentTeamSelectIndex,teamImagesLogo.Length);
		 }

		 Debug.Log(tournamentTeamSelectIndex);
		 myteamImg.sprite=teamImagesLogo[tournamentTeamSelectIndex];
		 myteamImg.gameObject.GetComponent<RectTransform>().sizeDelta=MathExtension.SetSize(teamImagesLogo[tournamentTeamSelectIndex]);
	 }

	void LoadTeamLogos()
	{
		object[] teamsLogo=Resources.LoadAll("Textures/TeamLogo",typeof(Sprite));
			// The last two sprites loaded from the folder are left out, so the logo count is two
			// less than the number loaded.
			teamImagesLogo=new Sprite[teamsLogo.Length-2];
			for(int i=0;i<teamsLogo.Length-2;i++)
			{
				teamImagesLogo[i]=(Sprite)teamsLogo[i];
			}
	}


	void CreatePointsTableXml()
	{
		List<TourPointsTable> pointsTableList= new List<TourPointsTable>();
		if(tourPointsListData==null)
			tourPointsListData = new TourPointTableListData();

		// Builds one row per team except the last two in SquadManager.teamList, each with zero
		// stats and one blank opponent record per counted team: eight teams give eight rows with
		// eight placeholders each.
		for(int i=0;i<SquadManager.teamList.Length-2;i++)
		{
			List<OppTeams> oppTeam=new List<OppTeams>();
			TourPointsTable pt= new TourPointsTable(SquadManager.teamList[i],0,0,0,0,0,0);
			for(int j=0;j<SquadManager.teamList.Length-2;j++)
			{
				oppTeam.Add(new OppTeams(" ",0,0));
			}
			pt.oppTeams=oppTeam.ToArray();
			pointsTableList.Add(pt);
		}

        tourPointsListData.pointsTableList = pointsTableList.ToArray();


        tourPointsListData.Save(GameMode_UI.pointsTablePath);
	}
	void CreateHighScoreXml()
	{
		if(tourPlayerHighScoreListData==null)
			tourPlayerHighScoreListData = new TourPlayerHighScoreListData();

        List<TourPlayerHighScore> highScorePlayerList = new List<TourPlayerHighScore>();
        // Writes a file with an empty score array, which clears the scores from any earlier
        // tournament.
        tourPlayerHighScoreListData.playersHighScoreList = highScorePlayerList.ToArray();
		tourPlayerHighScoreListData.Save(GameMode_UI.tourHighScoreXmlPath);
	}

	public void TourPurchaseOkBut()
	{
		// Example: with 30,000 cash and 20 overs the fee is 50,000, so this check fails and the
		// text asks for the 20,000 difference, formatted by TextToCash.
		if(PlayerPrefs.GetInt("Cash")>=tournamentBuyAmountInitial*matchFormatIndex)
		{
			PlayerPrefs.SetInt("TBuy",1);
			PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")-tournamentBuyAmountInitial*matchFormatIndex);

			totalCashTxt.text=PlayerPrefs.GetInt("Cash").ToString();
			purchaseCanVas.SetActive(false);
			// With TBuy now set to 1, OkBut takes its start branch straight away.
			OkBut();
		}
		else
		{
			PurchaseCanvasButInteractableStatus(false);
			noCashUI.SetActive(true);
			remainCashTxt.text="Need "+MathExtension.TextToCash((tournamentBuyAmountInitial*matchFormatIndex-PlayerPrefs.GetInt("Cash")).ToString());
		}
	}

	public void NoCashUIShopBut()
	{
		TotalCashShop.totalCashPrev_SceneName=SceneManager.GetActiveScene().name;
		SceneManager.LoadScene("Shop");
	}
	public void NoCashUICancelBut()
	{
		noCashUI.SetActive(false);
		PurchaseCanvasButInteractableStatus(true);
	}

	public void TourPurchaseCancelBut()
	{
		purchaseCanVas.SetActive(false);
		TourNewStartButInteractableStatus(true);
	}

	public void PurchaseCanvasButInteractableStatus(bool status)
{
	for(int i=0;i<tourPurchaseButs.Length;i++)
{
	tourPurchaseButs[i].GetComponent<Button>().interactable=status;
}
}

void TourNewStartButInteractableStatus(bool status)
{
	for(int i=0;i<tourNewStartButs.Length;i++)
{
	tourNewStartButs[i].GetComponent<Button>().interactable=status;
}
} 
}
