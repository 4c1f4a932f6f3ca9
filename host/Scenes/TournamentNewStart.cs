/*
 * Builds the new-tournament scene: TournamentNewStartUI on the canvas, an overs choice, team
 * browsing and confirm buttons, and two hidden dialogs, one asking to pay the entry fee and one
 * reporting a lack of cash.
 */
using UnityEngine;
using UnityEngine.UI;

public static class TournamentNewStartScene
{
    [Scene("TournamentNewStart")]
    public static void Make()
    {
        GameObject canvas = Build.Object("TournamentNewStart_Canvas");
        TournamentNewStartUI ui = canvas.AddComponent<TournamentNewStartUI>();
        ui.totalCashTxt = Build.Text("TotalCashTxt", canvas);
        ui.myteamImg = Build.Image("MyTeamImg", canvas);
        ToggleGroup overs = Build.Add<ToggleGroup>("Overs", canvas);
        // The two toggles share one ToggleGroup, so turning one on turns the other off; 10 overs
        // starts selected, and neither toggle has a callback.
        ui.overs10 = Build.Toggle("Overs10", overs.gameObject, null, true);
        ui.overs20 = Build.Toggle("Overs20", overs.gameObject, null);
        ui.overs10.group = ui.overs20.group = overs;
        // Array order: 0 previous team, 1 next team, 2 ok, 3 back; the first two call PressBut
        // with 0 and 1.
        ui.tourNewStartButs = new[]
        {
            Build.Button("PrevTeamBut", canvas, () => ui.PressBut(0)).gameObject,
            Build.Button("NextTeamBut", canvas, () => ui.PressBut(1)).gameObject,
            Build.Button("OkBut", canvas, ui.OkBut).gameObject,
            Build.Button("BackBut", canvas, ui.BackBut).gameObject,
        };

        ui.purchaseCanVas = Build.Inactive(Build.Object("PurchaseCanvas", canvas));
        Build.Text("EntryFeeTitle", ui.purchaseCanVas, "Tournament entry fee");
        ui.tourEntryFeezTxt = Build.Text("TourEntryFeezTxt", ui.purchaseCanVas);
        // Index 0 confirms the fee, and index 1 cancels.
        ui.tourPurchaseButs = new[]
        {
            Build.Button("TourPurchaseOkBut", ui.purchaseCanVas, ui.TourPurchaseOkBut).gameObject,
            Build.Button("TourPurchaseCancelBut", ui.purchaseCanVas, ui.TourPurchaseCancelBut).gameObject,
        };

        ui.noCashUI = Build.Inactive(Build.Object("NoCashUI", canvas));
        Build.Text("NoCashTitle", ui.noCashUI, "Not enough cash");
        ui.remainCashTxt = Build.Text("RemainCashTxt", ui.noCashUI);
        Build.Button("NoCashUIShopBut", ui.noCashUI, ui.NoCashUIShopBut);
        Build.Button("NoCashUICancelBut", ui.noCashUI, ui.NoCashUICancelBut);
    }
}
