using UnityEngine;

public static class SquadEditNameScene
{
    [Scene("SquadEditName")]
    public static void Make()
    {
        Build.Add<PlayerNameEditManager>("PlayerNameEditManager");
        PlayerNameEditUI ui = Build.Add<PlayerNameEditUI>("PlayerNameEditUI");
        // The options follow PlayerNameEditUI's team list, which the dropdown value indexes.
        ui.teamDropDown = Build.Dropdown("TeamDropDown", null, v => ui.NameEditUIDisplay(), "CSG", "DK", "GW", "KT", "PP", "MN", "RKB", "PK", "RR", "RH");
        // One name button a player; PlayerNameEditUI adds their click listeners itself.
        ui.batsman = NameButtons("Batsman");
        ui.bowler = NameButtons("Bowler");
        ui.allRounder = NameButtons("AllRounder");
        Build.Button("BackBut", null, ui.BackBut);

        ui.nameEditUI = Build.Inactive(Build.Object("NameEditUI"));
        ui.firstNameInputField = Build.Input("FirstNameInputField", ui.nameEditUI);
        ui.lastNameInputField = Build.Input("LastNameInputField", ui.nameEditUI, 12);
        ui.lastNameInputField.onValueChanged.AddListener(s => ui.LastNameTextFieldTextCount());
        ui.lastNameInputField.onValueChanged.AddListener(s => ui.FirstNameTextLimitSet());
        ui.playerTypeTxt = Build.Text("PlayerTypeTxt", ui.nameEditUI);
        ui.bowlingTypeTxt = Build.Text("BowlingTypeTxt", ui.nameEditUI);
        ui.battingTypeTxt = Build.Text("BattingTypeTxt", ui.nameEditUI);
        ui.batMeter = Build.Image("BatMeter", ui.nameEditUI).gameObject;
        ui.bowlMeter = Build.Image("BowlMeter", ui.nameEditUI).gameObject;
        Build.Button("EditNameBackBut", ui.nameEditUI, ui.EditNameUIBack_But);
    }

    static GameObject NameButtons(string role)
    {
        GameObject parent = Build.Object(role);
        for (int i = 1; i <= 8; i++)
        {
            GameObject but = Build.Button(role + i, parent, null).gameObject;
            but.AddComponent<PlayerEditBut>();
            Build.Text(role + i, but);
        }
        return parent;
    }
}
