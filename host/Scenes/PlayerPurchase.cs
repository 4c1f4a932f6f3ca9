/*
 * Builds the player-purchase scene on one canvas holding PlayerPurchaseUI and
 * PlayerPurchaseManager. The manager gets a card prefab, and the UI gets three type tabs, cash and
 * navigation buttons, and hidden buy and not-enough-cash panels. CardFace gives the prefab and the
 * buy panel's card the same children in the same order, so any change to CardFace changes both
 * alike.
 */
using UnityEngine;
using UnityEngine.UI;

public static class PlayerPurchaseScene
{
    [Scene("PlayerPurchase")]
    public static void Make()
    {
        GameObject canvas = Build.Object("BuyAuctionPlayers_Canvas");
        PlayerPurchaseUI ui = Build.Add<PlayerPurchaseUI>("PlayerPurchaseUI", canvas);
        PlayerPurchaseManager pm = Build.Add<PlayerPurchaseManager>("PlayerPurchaseManager", canvas);
        // Three colours, as many as the type tabs below, which pass the indices 0 to 2.
        pm.cardColors = new[] { Color.blue, Color.yellow, Color.red };

        // The tag and size are set before Build.Prefab, so they belong to the prefab and carry
        // over to the copies made from it.
        GameObject card = Build.Object("PlayerCard", null, typeof(Image), typeof(PurChaseCard));
        card.tag = "Card";
        card.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 280);
        CardFace(card);
        pm.playerCardPrefab = Build.Prefab(card);

        ui.mainParent = Build.Object("MainParent", canvas);
        ui.playerTypesBut = new[]
        {
            Build.Button("CrystalBut", canvas, () => ui.PlayerTypesButs(0)).gameObject,
            Build.Button("GoldBut", canvas, () => ui.PlayerTypesButs(1)).gameObject,
            Build.Button("LegendsBut", canvas, () => ui.PlayerTypesButs(2)).gameObject,
        };
        ui.playerPurchaseTxt = Build.Text("PlayerPurchaseTxt", canvas);
        ui.buyActionTotalCash = Build.Object("TotalCashBut", canvas, typeof(Image), typeof(Button), typeof(TotalCashShop));
        Build.Text("TotalCashTxt", ui.buyActionTotalCash);
        // The ok button starts hidden, while the back button starts shown.
        ui.okBUt = Build.Inactive(Build.Button("OkBut", canvas, ui.OkBut).gameObject);
        ui.backBut = Build.Button("BackBut", canvas, ui.BackBut).gameObject;
        ui.maxPlayerPurchasedTxt = Build.Inactive(Build.Text("MaxPlayerPurchasedTxt", canvas, "Max players purchased").gameObject);

        // The buy panel: its fourth child shows the chosen card as the cards do.
        ui.playerPurchaseUI = Build.Inactive(Build.Object("PlayerPurchasePanel", canvas));
        Build.Text("PurchaseTitle", ui.playerPurchaseUI, "Contract player");
        Build.Button("PlayerPurchase_CancelBut", ui.playerPurchaseUI, ui.PlayerPurchase_CancelBut);
        GameObject buy = Build.Object("BuyButtons", ui.playerPurchaseUI);
        ui.buyButtons = new[]
        {
            Build.Button("BuyMatchBut", buy, () => ui.PlayerPurchase_BuyBut(0)).gameObject,
            Build.Button("BuyTournamentBut", buy, () => ui.PlayerPurchase_BuyBut(1)).gameObject,
        };
        // Unlike the prefab, this card has no PurChaseCard script, tag or set size: only an Image
        // and the CardFace children.
        CardFace(Build.Object("PurchaseCard", ui.playerPurchaseUI, typeof(Image)));

        ui.cashNotAvaUI = Build.Inactive(Build.Object("CashNotAvaUI", canvas));
        ui.cashNotAva_reqCashTxt = Build.Text("CashNotAva_ReqCashTxt", ui.cashNotAvaUI);
        Build.Button("CashNotAvaUI_CancelBut", ui.cashNotAvaUI, ui.CashNotAvaUI_CancelBut);
        Build.Button("CashNotAvaUI_ShopBut", ui.cashNotAvaUI, ui.CashNotAvaUI_ShopBut);
    }

    /// <summary>A card's children in the order the scripts read them: name, two icons, the batting and
    /// bowling meters, type, batting and bowling points, the one-match and the tournament price.</summary>
    static void CardFace(GameObject card)
    {
        // Ten children in all: 0 name, 1-2 icons, 3-4 meters, 5 type, 6 and 7 holders with the
        // point texts one level down, and 8 and 9 the price groups.
        Build.Text("NameTxt", card);
        Build.Image("BatIcon", card);
        Build.Image("BowlIcon", card);
        Build.Image("BatMeter", card);
        Build.Image("BowlMeter", card);
        Build.Text("TypeTxt", card);
        Build.Text("BatPointsTxt", Build.Object("BatPoints", card));
        Build.Text("BowlPointsTxt", Build.Object("BowlPoints", card));
        Price(card, "MatchRate", "1 Match");
        Price(card, "TourRate", "Tournament");
    }

    static void Price(GameObject card, string name, string label)
    {
        // Each price group holds an icon, a label and a value text named after it; for MatchRate
        // these are MatchRateIcon, MatchRateLabel and MatchRateTxt.
        GameObject price = Build.Object(name, card);
        Build.Image(name + "Icon", price);
        Build.Text(name + "Label", price, label);
        Build.Text(name + "Txt", price);
    }
}
