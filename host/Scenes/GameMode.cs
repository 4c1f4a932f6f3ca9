/*
 * Builds the game-mode screen: a GameModeUI group with friendly, campaign, tournament and back
 * buttons, and a ContiueMatchUI group with a match-type text and continue, rematch and cancel
 * buttons, all wired to GameMode_UI.
 */
using UnityEngine;

public static class GameModeScene
{
    [Scene("GameMode")]
    public static void Make()
    {
        GameMode_UI ui = Build.Add<GameMode_UI>("GameMode_UI");
        Build.Add<InterstitialsAd>("InterstitialsAd");
        ui.gameModeUI = Build.Object("GameModeUI");
        Build.Button("FriendlyBut", ui.gameModeUI, ui.Friendly_But);
        Build.Button("CampaignBut", ui.gameModeUI, ui.Campaign_But);
        Build.Button("TournamentBut", ui.gameModeUI, ui.Tournament_But);
        Build.Button("BackBut", ui.gameModeUI, ui.Back_But);
        ui.contiueMatchUI = Build.Object("ContiueMatchUI");
        ui.typeMatchTxt = Build.Text("TypeMatchTxt", ui.contiueMatchUI);
        // The continue and rematch labels are children of their buttons, so each label is stored
        // apart from its button.
        ui.contiuebutTxt = Build.Text("ContiueButTxt", Build.Button("ContiueBut", ui.contiueMatchUI, ui.ContiueBut).gameObject);
        ui.reButTxt = Build.Text("ReButTxt", Build.Button("RematchBut", ui.contiueMatchUI, ui.RematchBut).gameObject);
        Build.Button("CancelBut", ui.contiueMatchUI, ui.CancelBut);
    }
}
