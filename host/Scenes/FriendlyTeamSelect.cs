/*
 * Builds the friendly team-select screen. For each side, My then Opp, it adds a logo, a lock
 * image, and unlock, previous and next buttons that call FriendlyUI with the side index. It then
 * adds an overs choice, OK, back and stadium buttons, and a NoCashUI prompt passed through
 * Build.Inactive with shop and cancel buttons. Every button object is also collected into allButs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class FriendlyTeamSelectScene
{
    [Scene("FriendlyTeamSelect")]
    public static void Make()
    {
        FriendlyUI ui = Build.Add<FriendlyUI>("FriendlyUI");
        // The cash badge: TotalCashShop wires its own Button and shows the cash in its first Text.
        Build.Text("CashTxt", Build.Object("TotalCashShop", null, typeof(Image), typeof(Button), typeof(TotalCashShop)));
        ui.bothTeams = new GameObject[2];
        ui.lockImgs = new GameObject[2];
        ui.unlockTeamButs = new GameObject[2];
        var buts = new List<GameObject>();
        string[] sides = { "My", "Opp" };
        for (int i = 0; i < 2; i++)
        {
            // Copied so each lambda keeps its own side: 0 for My, 1 for Opp.
            int side = i;
            GameObject team = Build.Object(sides[i] + "Team");
            ui.bothTeams[i] = Build.Image(sides[i] + "TeamLogo", team).gameObject;
            ui.lockImgs[i] = Build.Image(sides[i] + "LockImg", team).gameObject;
            ui.unlockTeamButs[i] = Build.Button(sides[i] + "UnlockTeamBut", team, () => ui.UnlockTeamBut(side)).gameObject;
            buts.Add(ui.unlockTeamButs[i]);
            buts.Add(Build.Button(sides[i] + "PrevBut", team, () => ui.PrevBut(side)).gameObject);
            buts.Add(Build.Button(sides[i] + "NextBut", team, () => ui.NextBut(side)).gameObject);
        }
        // One format at a time; all off is allowed, OverChange then restores the last format.
        ToggleGroup overs = Build.Add<ToggleGroup>("Overs");
        overs.allowSwitchOff = true;
        // OverChange runs on every change, switching off included. Picking Overs10 while Overs5 is
        // on fires it once for each of the two toggles.
        ui.overs5 = Build.Toggle("Overs5", overs.gameObject, on => ui.OverChange());
        ui.overs10 = Build.Toggle("Overs10", overs.gameObject, on => ui.OverChange());
        ui.overs20 = Build.Toggle("Overs20", overs.gameObject, on => ui.OverChange());
        ui.overs5.group = ui.overs10.group = ui.overs20.group = overs;
        ui.okBut = Build.Button("OkBut", null, ui.OkBut).gameObject;
        ui.currentStatiumTxt = Build.Text("CurrentStatiumTxt", Build.Button("StatiumBut", null, ui.StatiumBut).gameObject);
        buts.Add(Build.Button("BackBut", null, ui.BackBut).gameObject);
        buts.Add(ui.okBut);
        buts.Add(ui.currentStatiumTxt.transform.parent.gameObject);
        // Nine entries: three buttons per side, then back, OK and the stadium button, which is
        // reached as the parent of its label.
        ui.allButs = buts.ToArray();
        ui.noCashUI = Build.Inactive(Build.Object("NoCashUI"));
        ui.remainCashTxt = Build.Text("RemainCashTxt", ui.noCashUI);
        Build.Button("ShopBut", ui.noCashUI, ui.ShopBut);
        Build.Button("CancelBut", ui.noCashUI, ui.NoCashCancelBut);
    }
}
