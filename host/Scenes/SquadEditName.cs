using UnityEngine;
using UnityEngine.UI;

public static class SquadEditNameScene
{
    [Scene("SquadEditName")]
    public static void Make()
    {
        Build.Add<PlayerNameEditManager>("PlayerNameEditManager");
        PlayerNameEditUI ui = Build.Add<PlayerNameEditUI>("PlayerNameEditUI");
        // The options follow PlayerNameEditUI's team list, which the dropdown value indexes.
        ui.teamDropDown = Build.Dropdown("TeamDropDown", null, v => ui.NameEditUIDisplay(), "CSG", "DK", "GW", "KT", "PP", "MN", "RKB", "PK", "RR", "RH");
        // Name buttons enough for every role (8 at most a team); PlayerNameEditUI adds their click listeners itself.
        ui.batsman = NameButtons("Batsman");
        ui.bowler = NameButtons("Bowler");
        ui.allRounder = NameButtons("AllRounder");
        Build.Button("BackBut", null, ui.BackBut);

        ui.nameEditUI = Build.Inactive(Build.Object("NameEditUI"));
        // The last name keeps Customize's 12-letter cap; the first takes what it leaves of 20.
        ui.firstNameInputField = NameInput("FirstNameInputField", ui.nameEditUI, 0);
        ui.lastNameInputField = NameInput("LastNameInputField", ui.nameEditUI, 12);
        ui.lastNameInputField.onValueChanged.AddListener(s => ui.LastNameTextFieldTextCount());
        ui.lastNameInputField.onValueChanged.AddListener(s => ui.FirstNameTextLimitSet());
        ui.playerTypeTxt = Build.Text("PlayerTypeTxt", ui.nameEditUI);
        ui.bowlingTypeTxt = Build.Text("BowlingTypeTxt", ui.nameEditUI);
        ui.battingTypeTxt = Build.Text("BattingTypeTxt", ui.nameEditUI);
        ui.batMeter = Build.Image("BatMeter", ui.nameEditUI).gameObject;
        ui.bowlMeter = Build.Image("BowlMeter", ui.nameEditUI).gameObject;
        Build.Button("EditNameBackBut", ui.nameEditUI, ui.EditNameUIBack_But);
    }

    /// <summary>A name input that drops spaces as typed, since the full name splits on its one space.</summary>
    static InputField NameInput(string name, GameObject parent, int characterLimit)
    {
        InputField field = Build.Input(name, parent, characterLimit);
        InputFieldValidation validation = field.gameObject.AddComponent<InputFieldValidation>();
        field.onValueChanged.AddListener(text => validation.RemoveSpace());
        return field;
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
