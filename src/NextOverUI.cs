using UnityEngine;
using UnityEngine.UI;

public class NextOverUI : MonoBehaviour 
{
    public Text[] currentbatsMansTxt;                   //holds the current batsmans
    public GameObject[] currentBatsmanStars;            //batsmans stars for showing the current batsman
    public Text nextBowlerNameTxt;                      //Text for showing the next over bowler name    
    public Text nextBowlerSyleTxt;                      //Text for showing the the next over bowler style
    public Text matchStatusTxt;                         //Text for shoing the current match status
    public Text currnetRunRateTxt;                      //Text for shoing the current runrate
    public Text reqRunRateTxt;                          //Texgt for showing the requried runrate
    public Image continueButImg;
    private BowlingManager bm;                          //for accessing the bowling mnager
    private MatchData md;                               //for accessing the Match Data
    private GameSceneUIManager gameSceneUIManager;      //for accessing the GameSceneUIManager
    private GameManager gm;                             //for accessing the Gamemanager
    private ColorAttribute colorAttri;                  //to get the colorattribute refere
    private SaveLoadGameData saveLoadData;              //to get the data for the savload refere
    public GameObject[] campEnabledItems;             //holds all the items to be active
    public GameObject[] campDisabledItems;            //holds all the items to be deactivated
    private SoundManager sm;
 
    void Awake () 
    {
        bm = FindObjectOfType<BowlingManager>();                            //get the bowling manager reference
        md = FindObjectOfType<MatchData>();                                 //get the match data reference
        gameSceneUIManager = FindObjectOfType<GameSceneUIManager> ();       //get the gameSceneUIManager
        gm = FindObjectOfType<GameManager> ();                              //get the GameManager reference
        colorAttri = FindObjectOfType<ColorAttribute> ();                   //get the colorAttri Reference
        saveLoadData = FindObjectOfType<SaveLoadGameData>();                //get the SaveLoadGameData Refernece
        sm = FindObjectOfType<SoundManager>();
    }
	   void Start () 
    {
		//in camp mode with an objective other than chasing the target, move the enabled items down and hide the disabled items
		if (GameMode_UI.gameMode == (int)GameMode.Campaign && gm.campObjectiveType != MissionType.FIRST_CHASEDOWN)
        {
            for (int i = 0; i < campEnabledItems.Length; i++)
            {
                // Each enabled item is moved down by 100 units.
                campEnabledItems[i].GetComponent<RectTransform>().anchoredPosition -= new Vector2(0,100f);
            }
            for (int i = 0; i < campDisabledItems.Length; i++)
            {
                campDisabledItems[i].SetActive(false);
            }
         }
    }




    /// <summary>
    /// Previews of next over scene
    /// </summary>
    public void NextOverUILoad()
    {
        sm.PlayOverEndSound();
        SetNextOverUIColor();
        nextBowlerNameTxt.text = bm.currBowlerAttribute.playerName;                 //Sets the netBowler Name
        nextBowlerSyleTxt.text = bm.currBowlerAttribute.bowlingType;                //Sets the next Bowler Type       
        NextOverCurrentBatsmanStar();                                               //Sets the current batsman star  
        // The target plus one is needed to win, e.g. a target of 120 at a score of 100 needs 21.
        int runsToChase = md.target - md.currentScore + 1;                          //Determine the requried runrate for the current score
        // Total balls minus balls completed, e.g. a 5-over match at 3.4 leaves 30 - 22 = 8 balls.
        matchStatusTxt.text = "Need " + runsToChase.ToString() + " Runs From "+(MathExtension.CalculateBallsBowled(md.totalOvers)-MathExtension.CalculateBallsBowled(md.overCompleted)).ToString()+" Balls.";//Sets the net over balls  of overmatchstatus text
        currnetRunRateTxt.text = md.runRate.ToString();                             //Update the current runrate
        // Required rates above 36 show as "36.0+".
        if (md.reqRunRate > 36)
        {
            reqRunRateTxt.text = "36.0+";
        }
        else
        {
            reqRunRateTxt.text = md.reqRunRate.ToString();                          //Update the required runrate for the next over
        }
    }


    /// <summary>
    /// If player cilcks teh continues button
    /// </summary>
    public void ContinueBut()
    {
        // The ball strip is reset before LoadCurrentData reloads the saved state for the next
        // over.
        bm.UpdateBowlerTxt();                                                       //Updates the bowler name
        md.OverEndEachBallTextReset();                                              //Resets the each ball Text
        gameSceneUIManager.nextOverUI.SetActive(false);                             //Sets the NextOverUI Object False
        gameSceneUIManager.gameUI.SetActive(true);                                  //Enables the GameUI
        md.LoadCurrentData();                                                       //Updates the current data Runrate,Runs count etc
        gm.batsmanReady = true;                                                     //Sets the Current Batsman Ready for the nextOver
    }
    /// <summary>
    /// Next overs the current batsman star.
    /// </summary>
    public void NextOverCurrentBatsmanStar()
    {
        string[] currentbatsMansText = new string[2];                       //Creates array with the size of 2 to hold both current batsman Text
        for (int i = 0; i < saveLoadData.currentTeamPlayers.Count; i++)       //Loops the List Run 
        {
            // Slot 0 and slot 1 follow the two saved current-player keys, not the order of the
            // list.
            if (saveLoadData.currentTeamPlayers[i].id == PlayerPrefs.GetInt(saveLoadData.currentPlayerIndexKey [0]))  //checks the current Players in the first current player index pref key and Sets Name
            {
                string[] sPlayerName = saveLoadData.currentTeamPlayers[i].playerName.Split(' '); ;
                // Shows the first letter of the first word and then the second word of the player
                // name.
                currentbatsMansText[0] = sPlayerName[0][0]+ " " + sPlayerName[1]; //Player Name
                SetStarStatus(saveLoadData.currentTeamPlayers[i].id, 0);               //Players Star Color and Store ID in the PlayerPrefs
                currentbatsMansTxt[0].text = currentbatsMansText[0]+" "+GetParticularSquadPlayerData(saveLoadData.currentTeamPlayers[i].id).runScored.ToString();        //Sets the player name and score
               
            }else if (saveLoadData.currentTeamPlayers[i].id == PlayerPrefs.GetInt(saveLoadData.currentPlayerIndexKey[1])) 
            {
                string[] sPlayerName = saveLoadData.currentTeamPlayers[i].playerName.Split(' ');
                currentbatsMansText[1] = sPlayerName[0][0] + " " + sPlayerName[1];  //player name
                SetStarStatus(saveLoadData.currentTeamPlayers[i].id, 1);               //Players Star Color and Store ID in the PlayerPrefs
                currentbatsMansTxt[1].text = currentbatsMansText[1] + " "+GetParticularSquadPlayerData(saveLoadData.currentTeamPlayers[i].id).runScored.ToString();        //Sets the player name and score
                
            }
        }
    }
    /// <summary>
    /// Gets the data of particular squad player.
    /// </summary>
    /// <returns>The particular squad player data.</returns>
    /// <param name="id">Identifier.</param>
    SquadPlayer GetParticularSquadPlayerData(int id)
    {
        // When no squad entry matches the id, a new empty SquadPlayer is returned, so its score
        // shows its default value.
        SquadPlayer data = new SquadPlayer();
        for(int i = 0; i < saveLoadData.squadListData.squadPlayersList.Length; i++)
        {
            if (id == saveLoadData.squadListData.squadPlayersList[i].id)
            {
                data = saveLoadData.squadListData.squadPlayersList[i];
                break;
            }
        }
        return data;
    }

    /// <summary>
    /// Sets the color of the star.
    /// </summary>
    /// <param name="id">Identifier.</param>
    void SetStarStatus(int id,int index)
    {
        
        if(id == PlayerPrefs.GetInt(saveLoadData.currentBatsmanIdKey))           //check for active player id
                                                                                //updates the star acoording to the color of the player
        {
            currentBatsmanStars[index].SetActive(true);
            if (GameMode_UI.gameMode != (int)GameMode.Campaign)
            {
                // The striker's id is stored under a key for each game mode, and never in campaign
                // mode 2.
                PlayerPrefs.SetInt("LastOverPlayerIndex" + GameMode_UI.gameMode.ToString(), id);//Set the last played batsmans ID for use for the next Match
            }
            
        }
        else
        {
            currentBatsmanStars[index].SetActive(false);
        }
    }

    void SetNextOverUIColor()
    {
        continueButImg.color = colorAttri.uIColor[GameManager.instance.uiColorIndex];

    }
}
