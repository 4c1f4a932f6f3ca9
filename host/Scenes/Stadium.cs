/*
 * Builds the stadium scene: StadiumUI with ten venue buttons, each passing its own index to
 * StatiumNameBut, buy and select buttons, a price tag, and a hidden no-cash dialog that offers the
 * shop or cancel.
 */
using UnityEngine;

public static class StadiumScene
{
    [Scene("Stadium")]
    public static void Make()
    {
        StadiumUI ui = Build.Add<StadiumUI>("StadiumUI");
        ui.totalCashTxt = Build.Text("TotalCashTxt");
        // An opaque dark blue: red 0.1, green 0.25, blue 0.5.
        ui.butColor = new Color(0.1f, 0.25f, 0.5f, 1f);
        // Ten venue buttons: child 0 the venue name, child 1 its lock icon.
        ui.statiumButList = new GameObject[10];
        for (int i = 0; i < ui.statiumButList.Length; i++)
        {
            // Copied on each pass so that venue 4's button calls StatiumNameBut(4); the shared
            // loop variable would already be 10 by the time any button is clicked.
            int index = i;
            ui.statiumButList[i] = Build.Button("StatiumBut" + i, null, () => ui.StatiumNameBut(index)).gameObject;
            Build.Text("StatiumNameTxt" + i, ui.statiumButList[i]);
            Build.Image("LockIcon" + i, ui.statiumButList[i]);
        }
        ui.buy = Build.Button("BuyBut", null, ui.BuyBut).gameObject;
        ui.select = Build.Button("SelectBut", null, ui.SelectBut).gameObject;
        // The price tag: child 1 holds its text.
        ui.price = Build.Object("Price");
        Build.Image("CashIcon", ui.price);
        Build.Text("PriceTxt", ui.price);
        ui.noCashUI = Build.Inactive(Build.Object("NoCashUI"));
        ui.remainCashTxt = Build.Text("RemainCashTxt", ui.noCashUI);
        Build.Button("ShopBut", ui.noCashUI, ui.ShopBut);
        Build.Button("CancelBut", ui.noCashUI, ui.NoCashCancelBut);
        Build.Button("BackBut", null, ui.BackBut);
    }
}
