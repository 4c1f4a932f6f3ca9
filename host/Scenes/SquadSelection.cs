/*
 * Builds the squad selection scene: a palette, a SquadSelectionUI with its header and list
 * objects, sixteen player toggles and the action buttons, with TargetScore added first and
 * SquadManager last. Each toggle reports its own row index to CheckTogglePressed.
 */
using UnityEngine;

public static class SquadSelectionScene
{
    [Scene("SquadSelection")]
    public static void Make()
    {
        // TargetScore wakes before SquadManager, whose Awake reads its run rates and dividers.
        Build.Add<TargetScore>("TargetScore");
        Palette.Make();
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
            // A fresh copy on each pass, so row 3's toggle passes 3; capturing i itself would make
            // every row pass 16.
            int index = i;
            // Rows 0 to 10 go under PlayerXI, and rows 11 to 15 go under SubsituteUI.
            GameObject row = Build.Toggle("Player" + i, i < 11 ? ui.playerXI : ui.subsituteUI, on => ui.CheckTogglePressed(index)).gameObject;
            Build.Image("TypeIcon" + i, row);
            Build.Text("PlayerName" + i, row);
            Build.Object("BatLabel" + i, row);
            Build.Object("BowlLabel" + i, row);
            Build.Image("BatMeter" + i, row);
            Build.Image("BowlMeter" + i, row);
            // The energy text is created inside the energy image, so it is a grandchild of the
            // row, not a direct child.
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
}
