// Stand-in for the Ultimate Mobile in-app billing client (UM_InAppPurchaseManager and its result
// types). It connects and lists the product catalogue the host hands it, as the store's settings
// would, and answers every purchase unpaid. Only a test's own call to SucceedPurchasesForTest makes
// a purchase succeed.
using System;
using System.Collections.Generic;
using System.Linq;

public class UM_InAppProduct
{
    public string id;
    public string CurrencyCode;
    public string ActualPrice;
}

public class UM_BillingConnectionResult
{
    public bool isSuccess;
    public string message;
}

public class UM_PurchaseResult
{
    public bool isSuccess;
    public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager
{
    public static readonly UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager();
    /// <summary>The catalogue, handed in by the host.</summary>
    public static List<UM_InAppProduct> InAppProducts = new List<UM_InAppProduct>();

    bool succeedForTest;
    public event Action<UM_BillingConnectionResult> OnServiceConnected;
    public event Action<UM_PurchaseResult> OnPurchaseFinished;

    public void Connect()
    {
        OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true, message = "connected" });
    }

    public void Purchase(string productId)
    {
        UnityEngine.Debug.Log("Purchase asked: " + productId + (succeedForTest ? " (test: paid)" : " (unpaid)"));
        UM_InAppProduct product = InAppProducts.FirstOrDefault(p => p.id == productId) ?? new UM_InAppProduct { id = productId };
        OnPurchaseFinished?.Invoke(new UM_PurchaseResult { isSuccess = succeedForTest, product = product });
    }

    public void Consume(string productId) { UnityEngine.Debug.Log("Consumed: " + productId); }

    /// <summary>Tests only: every later purchase succeeds (or, with false, is unpaid again).</summary>
    public void SucceedPurchasesForTest(bool succeed) { succeedForTest = succeed; }

    /// <summary>A fresh start of the player: no listeners of an earlier run, purchases unpaid.</summary>
    internal void Reset() { OnServiceConnected = null; OnPurchaseFinished = null; succeedForTest = false; }
}
