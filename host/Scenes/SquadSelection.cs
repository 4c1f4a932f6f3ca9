using UnityEngine;
using UnityEngine.UI;

public static class SquadSelectionScene
{
    [Scene("SquadSelection")]
    public static void Make()
    {
        // TargetScore wakes before SquadManager, whose Awake reads its run rates and dividers.
        Build.Add<TargetScore>("TargetScore");
        Colors();
        SquadSelectionUI ui = Build.Add<SquadSelectionUI>("SquadSelectionUI");
        ui.teamNameTxt = Build.Text("TeamNameTxt");
        ui.playerTypeSprites = new Sprite[3];
        ui.playerXIHeader = Build.Object("PlayerXIHeader");
        ui.playerXI = Build.Object("PlayerXI");
        ui.subtitudeHeader = Build.Object("SubtitudeHeader");
        ui.subsituteUI = Build.Object("SubsituteUI");
        // 16 rows, the eleven then the bench; children: 0 type icon, 1 name, 2-3 labels, 4 bat meter,
        // 5 bowl meter, 6 energy badge with its text.
        ui.currentSquadPlayersList = new GameObject[16];
        for (int i = 0; i < ui.currentSquadPlayersList.Length; i++)
        {
            int index = i;
            GameObject row = Build.Toggle("Player" + i, i < 11 ? ui.playerXI : ui.subsituteUI, on => ui.CheckTogglePressed(index)).gameObject;
            Build.Image("TypeIcon" + i, row);
            Build.Text("PlayerName" + i, row);
            Build.Text("BatLabel" + i, row);
            Build.Text("BowlLabel" + i, row);
            Build.Image("BatMeter" + i, row);
            Build.Image("BowlMeter" + i, row);
            Build.Text("EnergyTxt" + i, Build.Image("Energy" + i, row).gameObject);
            ui.currentSquadPlayersList[i] = row;
        }
        ui.swapBut = Build.Button("SwapBut", null, ui.SwapBut).gameObject;
        ui.upgradeObj = Build.Button("UpgradeBut", null, ui.UpgradeBut).gameObject;
        ui.auctionObj = Build.Button("AuctionPlayersBuyBut", null, ui.AuctionPlayersBuyBut).gameObject;
        ui.noteObj = Build.Object("NoteObj");
        Build.Button("CustomizeBut", null, ui.CustomizeBut);
        Build.Button("OkBut", null, ui.OkBut);
        Build.Button("BackBut", null, ui.BackBut);
        Build.Add<SquadManager>("SquadManager");
    }

    /// <summary>
    /// The shared colour tables: kits by team index (CSG..RH, IND XI, World XI), skins in the order
    /// of skinNames, and the four UI colours uiTeamColor picks from.
    /// </summary>
    public static ColorAttribute Colors()
    {
        ColorAttribute c = Build.Add<ColorAttribute>("ColorAttribute");
        c.shirtColor = new[] { Rgb(250, 205, 20), Rgb(20, 60, 160), Rgb(240, 120, 20), Rgb(80, 30, 120), Rgb(210, 30, 40), Rgb(0, 90, 170),
            Rgb(180, 20, 30), Rgb(60, 50, 110), Rgb(230, 60, 140), Rgb(245, 100, 10), Rgb(40, 110, 220), Rgb(20, 130, 70) };
        c.PantColor = c.shirtColor;
        c.handColor = new Color[12];
        for (int i = 0; i < 12; i++) c.handColor[i] = Color.white;
        c.skinColor = new[] { Rgb(255, 224, 196), Rgb(241, 194, 150), Rgb(198, 134, 90), Rgb(141, 85, 36), Rgb(90, 55, 30) };
        c.uIColor = new[] { Rgb(25, 70, 150), Rgb(200, 150, 0), Rgb(170, 30, 40), Rgb(70, 40, 110) };
        return c;
    }

    static Color Rgb(int r, int g, int b) { return new Color(r / 255f, g / 255f, b / 255f, 1f); }
}
