/*
 * Builds the upgrade scene: CardManager, then UpgradeUI, whose canvas holds team and my-player
 * tabs, eleven squad rows, the player's meters and texts, five upgrade cards, the flying cards and
 * their two holding slots, and hidden used, purchase and no-cash panels. Cards and Prices run in
 * parallel: card i gets cardType i and price Prices[i], so the two XP cards cost 0. Reordering
 * either array changes which card has which type and price.
 */
using UnityEngine;
using UnityEngine.UI;

public static class UpgradeScene
{
    static readonly string[] Cards = { "BattingCard", "BowlingCard", "EnergyCard", "BattingXpCard", "BowlingXpCard" };
    static readonly int[] Prices = { 5000, 5000, 3000, 0, 0 };

    [Scene("Upgrade")]
    public static void Make()
    {
        Build.Add<CardManager>("CardManager");
        var ui = Build.Add<UpgradeUI>("UpgradeUI");
        GameObject canvas = ui.upgradeCanVas = Build.Object("Upgrade_Canvas");
        ui.cashTxt = Build.Text("Cash", canvas);
        // Tab 0 is the team tab and tab 1 the my-player tab, as passed to UpgradePressBut.
        ui.tapButtons = new[] { Build.Button("TeamTab", canvas, () => ui.UpgradePressBut(0)).gameObject, Build.Button("MyPlayerTab", canvas, () => ui.UpgradePressBut(1)).gameObject };

        ui.teamUI = Build.Object("TeamUI", canvas);
        ui.playerTypeSprites = new Sprite[3];
        ui.currentSquadPlayersList = new GameObject[11];
        for (int i = 0; i < 11; i++)
        {
            // Children by position: 0 type icon, 1 name, 4 batting meter, 5 bowling meter, 7 energy badge.
            GameObject row = ui.currentSquadPlayersList[i] = Build.Image("Row" + i, ui.teamUI).gameObject;
            Build.Image("Type", row);
            Build.Text("PlayerName", row);
            Build.Object("BatLabel", row);
            Build.Object("BowlLabel", row);
            Build.Image("BatMeter", row);
            Build.Image("BowlMeter", row);
            // An empty filler that keeps the energy badge at index 7, after the two labels at 2
            // and 3 and the meters at 4 and 5.
            Build.Object("Gap", row);
            Build.Text("EnergyDrop", Build.Object("Energy", row));
        }

        ui.myPlayerUI = Build.Object("MyPlayerUI", canvas);
        ui.myPlayerNameTxt = Build.Text("MyPlayerName", ui.myPlayerUI);
        ui.myPlayerStrengthMeter = new[] { Build.Image("BatMeter", ui.myPlayerUI).gameObject, Build.Image("BowlMeter", ui.myPlayerUI).gameObject };
        ui.myPlayerStrengthTxt = new[] { Build.Text("MyPlayerBatPow", ui.myPlayerUI), Build.Text("MyPlayerBowPow", ui.myPlayerUI) };

        ui.teamCards = new GameObject[Cards.Length];
        for (int i = 0; i < Cards.Length; i++)
        {
            int index = i;
            GameObject card = ui.teamCards[i] = Build.Button(Cards[i], canvas, () => ui.ButtonPressedTeam(index)).gameObject;
            // Children by position: 0-3 selection marks, 4 count, 5 hide overlay, 6 buy note.
            for (int j = 0; j < 4; j++) Build.Object("Selected", card);
            Build.Text(Cards[i] + "Count", Build.Object("Count", card));
            Build.Object("Hide", card);
            var properties = card.AddComponent<CardProperties>();
            // For example, index 1 is BowlingCard, so it gets cardType 1 and price 5000, while
            // index 3, BattingXpCard, gets price 0.
            properties.cardType = i;
            properties.cardCashVal = Prices[i];
            properties.cashText = Build.Text(Cards[i] + "Price", Build.Object("BuyNow", card));
        }
        // The energy card, at index 2, starts hidden but stays in teamCards with its type and
        // price.
        Build.Inactive(ui.teamCards[2]);

        // Batting and bowling cards fly to the two held slots, which give them back when pressed.
        ui.cardMoveAnimCurve = Build.Rise();
        ui.cardSprites = new Sprite[2];
        // Both flying images start hidden; index 0 is batting and index 1 is bowling.
        ui.cardsPrefab = new[] { Build.Inactive(Build.Image("FlyingBattingCard", canvas).gameObject), Build.Inactive(Build.Image("FlyingBowlingCard", canvas).gameObject) };
        ui.presentCards = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Copied on each pass so that slot 1's button passes 1, not the loop's final value of
            // 2.
            int slot = i;
            ui.presentCards[i] = Build.Inactive(Build.Button("PresentCard" + i, canvas, () => ui.PresentCardRetrieve(slot)).gameObject);
        }

        // The text object itself is the hidden notice, with no wrapper panel.
        ui.alreadyUsedUI = Build.Inactive(Build.Text("AlreadyUsed", canvas, "Card already used").gameObject);
        ui.purchaseUI = Build.Inactive(Build.Object("PurchaseUI", canvas));
        ui.cardTypeTxt = Build.Text("CardType", ui.purchaseUI);
        ui.cardContent = Build.Text("CardContent", ui.purchaseUI);
        Build.Button("PurchaseBuyBut", ui.purchaseUI, ui.PurchaseUI_BuyBut);
        Build.Button("PurchaseCancelBut", ui.purchaseUI, ui.PurchaseUI_CancelBut);
        ui.cashNotAvaUI = Build.Inactive(Build.Object("CashNotAvaUI", canvas));
        Build.Text("NotEnoughCash", ui.cashNotAvaUI, "Not enough cash, you need");
        ui.remainingCashTxt = Build.Text("RemainingCash", ui.cashNotAvaUI);
        Build.Button("CashNotAvaShopBut", ui.cashNotAvaUI, ui.CashNotAva_ShopBut);
        Build.Button("CashNotAvaCancelBut", ui.cashNotAvaUI, ui.CashNotAva_CancelBut);

        Build.Button("OkBut", canvas, ui.OkBut);
        Build.Button("BackBut", canvas, ui.BackBut);
    }
}
