/*
 * Builds the Customize screen on one canvas and stores each part in a CustomizeUI field: two name
 * inputs, right- and left-hand toggles in a shared group, a bowling-type dropdown with six styles,
 * two skin preview images, five skin buttons, and OK and back. NameInput attaches the
 * per-keystroke handlers to each name field.
 */
using UnityEngine;
using UnityEngine.UI;

public static class CustomizeScene
{
    /// <summary>The player's name, hand, bowling type and skin.</summary>
    [Scene("Customize")]
    public static void Make()
    {
        Palette.Make();
        GameObject canvas = Build.Object("Customize_Canvas");
        CustomizeUI ui = Build.Add<CustomizeUI>("CustomizeUI", canvas);
        ui.firstNameInputField = NameInput("FirstName", canvas, ui);
        ui.lastNameInputField = NameInput("LastName", canvas, ui);
        ui.rightToggle = Build.Toggle("RightHand", canvas, null);
        ui.leftToggle = Build.Toggle("LeftHand", canvas, null);
        // The group keeps allowSwitchOff at its default false, so once a hand is chosen, toggling
        // it again leaves it on.
        ui.rightToggle.group = ui.leftToggle.group = canvas.AddComponent<ToggleGroup>();
        ui.bowlingTypeDropdown = Build.Dropdown("BowlingType", canvas, null,
            "Fast Seam", "Fast Leg Swing", "Fast Off Swing", "Medium Fast", "Off Spin", "Leg Spin");
        ui.playerSkinImages = new[] { Build.Image("PlayerFace", canvas), Build.Image("PlayerHand", canvas) };
        ui.skinSelected = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // The copy gives each lambda its own index; capturing i directly would hand every skin
            // button 5.
            int skin = i;
            ui.skinSelected[i] = Build.Button("Skin" + (i + 1), canvas, () => ui.ColorChangeBut(skin)).gameObject;
            Build.Image("Selected", ui.skinSelected[i]);
        }
        // OK and back both call the same BacKBut handler.
        ui.okBut = Build.Button("OkBut", canvas, ui.BacKBut).gameObject;
        ui.backBut = Build.Button("BackBut", canvas, ui.BacKBut).gameObject;
    }

    /// <summary>A name input: spaces removed as typed, and the letter budget kept (the scene's events).</summary>
    static InputField NameInput(string name, GameObject parent, CustomizeUI ui)
    {
        InputField field = Build.Input(name, parent);
        InputFieldValidation validation = field.gameObject.AddComponent<InputFieldValidation>();
        field.onValueChanged.AddListener(text => validation.RemoveSpace());
        field.onValueChanged.AddListener(text => ui.TextLimitSet());
        return field;
    }
}
