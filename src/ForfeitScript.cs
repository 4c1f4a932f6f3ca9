/*
 * Removes saved progress when the player abandons a mode: a friendly match, a whole tournament, a
 * single tournament match or a campaign match. It deletes PlayerPrefs keys, including the per-ball
 * and current-player key lists held in SaveLoadGameData. For friendly and tournament forfeits it
 * also deletes XML save files, which live under Application.dataPath in the Windows editor and
 * Application.persistentDataPath elsewhere. contractPlayerFileName must be set just before
 * DeleteContractPlayersXml, because that method reads the field rather than taking a parameter.
 */
using UnityEngine;

public class ForfeitScript{

    /// <summary>
    /// Shared between the forfeit methods and DeleteContractPlayersXml; it holds the last file name
    /// set.
    /// </summary>
    public string contractPlayerFileName;
    /// <summary>
    /// Clears the friendly match state, which is stored mostly under F-prefixed keys, plus the
    /// friendly contract player file.
    /// </summary>
    public void FriendlyForfeit()
    {
        PlayerPrefs.DeleteKey("LastOverPlayerIndex1");
        PlayerPrefs.DeleteKey("FCurrentBowlerId");
        PlayerPrefs.DeleteKey("FcurrentBatsmanId");
        PlayerPrefs.DeleteKey("FTargetScore");
        PlayerPrefs.DeleteKey("FriendlyMatchFormat");
        PlayerPrefs.DeleteKey("FOppTeamIndex");
        PlayerPrefs.DeleteKey("FPlayerTeamIndex");
        PlayerPrefs.DeleteKey("FMatchTime");
        PlayerPrefs.DeleteKey("FMatchLocation");
        PlayerPrefs.DeleteKey("FriendlyMatchFormat");
        
      contractPlayerFileName = "FContractPlayers.xml";
        DeleteContractPlayersXml();

        // The loop bound comes from friendlyBallbyBallRunsKey, so friendlyBallbyBallRunsKeyText
        // must be at least as long.
        for (int i = 0; i < SaveLoadGameData.friendlyBallbyBallRunsKey.Length;i++ )
        {
            PlayerPrefs.DeleteKey(SaveLoadGameData.friendlyBallbyBallRunsKey[i]);
            PlayerPrefs.DeleteKey(SaveLoadGameData.friendlyBallbyBallRunsKeyText[i]);
        }

        for (int i = 0; i < SaveLoadGameData.friendlyCurrentPlayerIndexKey.Length; i++)
        {
            PlayerPrefs.DeleteKey(SaveLoadGameData.friendlyCurrentPlayerIndexKey[i]);
        }
    }

    /// <summary>
    /// Deletes the four tournament XML files and the tournament contract file, then the
    /// tournament-wide keys. It then calls TournamentMatchForfeit so the current match's keys go
    /// too.
    /// </summary>
    public void TournamentForfeit()
    {

        PlayerPrefs.DeleteKey("LastOverPlayerIndex3");
        string pointspath=null;
        string hspath=null;
        string squadpath=null;
        string energypath=null;
        // Makes the same editor-or-device path choice as GetContractPlayersXmlPath, so all save
        // files are looked for in the same folder.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            pointspath = System.IO.Path.Combine(Application.dataPath, "PointsTable.xml");
            hspath=System.IO.Path.Combine(Application.dataPath, "TourHighScore.xml");
            squadpath=System.IO.Path.Combine(Application.dataPath, "Tournament_SquadList.xml");
            energypath=System.IO.Path.Combine(Application.dataPath, "TourEnergy.xml");
        }
        else
        {
            pointspath = System.IO.Path.Combine(Application.persistentDataPath, "PointsTable.xml");
            hspath=System.IO.Path.Combine(Application.persistentDataPath, "TourHighScore.xml");
            squadpath=System.IO.Path.Combine(Application.persistentDataPath, "Tournament_SquadList.xml");
            energypath=System.IO.Path.Combine(Application.persistentDataPath, "TourEnergy.xml");
        }

       // Each file is deleted only if it exists, so a tournament that never wrote one of them
       // still forfeits.
       if(System.IO.File.Exists(pointspath))
       {
        System.IO.File.Delete(pointspath);
        }
        if(System.IO.File.Exists(hspath))
       {
        System.IO.File.Delete(hspath);
        }
        if(System.IO.File.Exists(squadpath))
       { 
        System.IO.File.Delete(squadpath);
        }

		if(System.IO.File.Exists(energypath))
       { 
        System.IO.File.Delete(energypath);
        }
        
       contractPlayerFileName = "TContractPlayers.xml";
        DeleteContractPlayersXml();
		
        PlayerPrefs.DeleteKey("TournamentPlayerTeamIndex");
        PlayerPrefs.DeleteKey("TournamentLeagueMatchCount");
        PlayerPrefs.DeleteKey("TournamentMatchFormat");
        PlayerPrefs.DeleteKey("TournamentPlayOff");
        PlayerPrefs.DeleteKey("TPlayerTotalRun");
        PlayerPrefs.DeleteKey("TPlayerTotalSix");
		PlayerPrefs.DeleteKey("TBuy");
        PlayerPrefs.DeleteKey("QualifierSecond0");
        PlayerPrefs.DeleteKey("QualifierSecond1");
        PlayerPrefs.DeleteKey("Final0");
        PlayerPrefs.DeleteKey("Final1");
        TournamentMatchForfeit();
        Debug.Log("TournamentForfeit");
        
    }

    /// <summary>
    /// Clears only the current tournament match's keys, leaving the points table, squad and other
    /// tournament files in place.
    /// </summary>
    public void TournamentMatchForfeit()
    {
         Debug.Log("TMatchForfeit");
        PlayerPrefs.DeleteKey("LastOverPlayerIndex3");
        PlayerPrefs.DeleteKey("TCurrentBowlerId");
        PlayerPrefs.DeleteKey("TcurrentBatsmanId");
        PlayerPrefs.DeleteKey("TTargetScore");
        PlayerPrefs.DeleteKey("TOppTeamIndex");
        PlayerPrefs.DeleteKey("TMatchTime");
        PlayerPrefs.DeleteKey("TMatchLocation");
        // The loop bound comes from tournamentBallbyBallRunsKey, so the Text key array must be at
        // least as long.
        for (int i = 0; i < SaveLoadGameData.tournamentBallbyBallRunsKey.Length; i++)
        {
            PlayerPrefs.DeleteKey(SaveLoadGameData.tournamentBallbyBallRunsKey[i]);
            PlayerPrefs.DeleteKey(SaveLoadGameData.tournamentBallbyBallRunsKeyText[i]);
        }
        for (int i = 0; i < SaveLoadGameData.tournamentCurrentPlayerIndexKey.Length; i++)
        {
            PlayerPrefs.DeleteKey(SaveLoadGameData.tournamentCurrentPlayerIndexKey[i]);
        }

    }

    /// <summary>
    /// Campaign forfeit removes only the per-ball keys, the current player index keys and the
    /// current batsman and bowler ids; it deletes no files.
    /// </summary>
    public void CampaignForfeit()
    {
        for (int i=0; i < SaveLoadGameData.campaignBallbyBallRunsKey.Length; i++)
        {
            PlayerPrefs.DeleteKey(SaveLoadGameData.campaignBallbyBallRunsKey[i]);
            PlayerPrefs.DeleteKey(SaveLoadGameData.campaignBallbyBallRunsKeyText[i]);
        }
        for (int i=0; i < SaveLoadGameData.campaignCurrentPlayerIndexKey.Length; i++)
        {
            PlayerPrefs.DeleteKey(SaveLoadGameData.campaignCurrentPlayerIndexKey[i]);
        }
        PlayerPrefs.DeleteKey("CcurrentBatsmanId");
        PlayerPrefs.DeleteKey("CCurrentBowlerId");
    }

    /// <summary>
    /// Example: "FContractPlayers.xml" combined with Application.dataPath in the Windows editor, or
    /// with Application.persistentDataPath on any other platform.
    /// </summary>
    string GetContractPlayersXmlPath(string fileName)
    {

        string contractPlayerXmlPath=null;
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
           contractPlayerXmlPath  = System.IO.Path.Combine(Application.dataPath, fileName);
        }
        else
        {
            contractPlayerXmlPath = System.IO.Path.Combine(Application.persistentDataPath, fileName);
        }
        return contractPlayerXmlPath;

}

    /// <summary>
    /// Reads the contractPlayerFileName field, so callers set it first; nothing happens when the
    /// file is absent.
    /// </summary>
    void DeleteContractPlayersXml()
    {
        if (System.IO.File.Exists(GetContractPlayersXmlPath(contractPlayerFileName)))
        {
           
            System.IO.File.Delete(GetContractPlayersXmlPath(contractPlayerFileName));
        }
    }
}
