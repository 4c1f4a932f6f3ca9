using System.Collections.Generic;

/// <summary>
/// The store's product catalogue, handed to the billing stand-in as the store's settings would: three
/// card packs, then three cash packs (the order of Inapp.ProductIds).
/// </summary>
public static class Catalogue
{
    public static readonly string[] Ids = { "card_pack_bronze", "card_pack_silver", "card_pack_gold", "cash_pack_small", "cash_pack_medium", "cash_pack_large" };
    static readonly string[] Prices = { "0.99", "2.99", "4.99", "0.99", "1.99", "3.99" };

    public static void Hand()
    {
        var products = new List<UM_InAppProduct>();
        for (int i = 0; i < Ids.Length; i++)
            products.Add(new UM_InAppProduct { id = Ids[i], CurrencyCode = "USD", ActualPrice = Prices[i] });
        UM_InAppPurchaseManager.InAppProducts = products;
    }
}
