/*
 * Builds the shop: ShopUI, an Inapp purchaser and a CardPackManager share one canvas of six
 * purchase buttons. Button i buys product i, and its price text goes into Inapp's array at index
 * i. The first three buttons, the Bronze, Silver and Gold packs, also serve as the manager's
 * card-pack objects.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ShopScene
{
    static readonly string[] Packs = { "BronzePack", "SilverPack", "GoldPack", "SmallCashPack", "MediumCashPack", "LargeCashPack" };

    [Scene("Shop")]
    public static void Make()
    {
        GameObject canvas = Build.Object("Shop_Canvas");
        var shopUI = Build.Add<ShopUI>("ShopUI");
        shopUI.ShopCanvas = canvas;
        var inapp = Build.Add<Inapp>("Inapp");
        // This is a copy of the catalogue ids, so writes to Inapp's array leave Catalogue.Ids as
        // it is.
        inapp.ProductIds = (string[])Catalogue.Ids.Clone();
        inapp.totalCashText = Build.Text("TotalCash", canvas);
        inapp.cashCurve = Build.Rise();
        inapp.inappRateTxt = new Text[Packs.Length];
        var packs = Build.Add<CardPackManager>("CardPackManager");
        packs.cardPackObj = new GameObject[3];
        packs.cardTextures = new Texture[5];
        packs.cardMovementCurve = Build.Rise();
        for (int i = 0; i < Packs.Length; i++)
        {
            // Copied on each pass because the loop variable is shared: without it, every button
            // would call Purchase_Inapp(6).
            int id = i;
            Button pack = Build.Button(Packs[i], canvas, () => inapp.Purchase_Inapp(id));
            inapp.inappRateTxt[i] = Build.Text(Packs[i] + "Price", pack.gameObject);
            if (i < 3) packs.cardPackObj[i] = pack.gameObject;
        }
        packs.cardPrefabs = Build.Prefab(Card());
        Build.Button("BackBut", canvas, shopUI.BackBut);
    }

    /// <summary>A granted card: its material fades; child 0 holds the count, child 1 the name.</summary>
    static GameObject Card()
    {
        Image card = Build.Image("Card");
        card.material = new Material((Shader)null);
        Build.Text("CardCount", Build.Object("Count", card.gameObject));
        Build.Text("CardName", Build.Object("Name", card.gameObject));
        return card.gameObject;
    }
}
