// Stand-in for Ultimate Mobile's UM_InAppPurchaseManager (not the real plug-in): a store that answers unpaid unless a test says pay.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_InAppPurchaseManager
{
    // Made fresh by Engine.Reset.
    public static UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager();

    // The products CC_Interface.PurchaseItem asks for.
    public static readonly List<UM_InAppProduct> InAppProducts = MakeProducts();

    // Raised at once by every Purchase.
    public static event Action<UM_PurchaseResult> OnPurchaseFinished;

    // Only a test sets this: then purchases succeed and non-consumables become owned.
    public bool TestPays;

    // Every product id asked for, in order.
    public readonly List<string> Asked = new List<string>();

    readonly HashSet<string> owned = new HashSet<string>();

    public void Purchase(string id)
    {
        Debug.Log("Purchase: " + id);
        Asked.Add(id);
        UM_InAppProduct product = InAppProducts.Find(p => p.id == id);
        if (TestPays && !product.IsConsumable)
        {
            owned.Add(id);
        }
        if (OnPurchaseFinished != null)
        {
            OnPurchaseFinished(new UM_PurchaseResult(TestPays));
        }
    }

    public bool IsProductPurchased(string id)
    {
        return owned.Contains(id);
    }

    static List<UM_InAppProduct> MakeProducts()
    {
        List<UM_InAppProduct> list = new List<UM_InAppProduct>();
        for (int i = 1; i <= 8; i++)
        {
            list.Add(new UM_InAppProduct("goldpack" + i, true));
        }
        for (int i = 1; i <= 6; i++)
        {
            list.Add(new UM_InAppProduct("beanpack" + i, true));
        }
        for (int i = 1; i <= 8; i++)
        {
            list.Add(new UM_InAppProduct("gempack" + i, true));
        }
        for (int i = 1; i <= 4; i++)
        {
            list.Add(new UM_InAppProduct("removeadspack" + i, false));
        }
        list.Add(new UM_InAppProduct("doublecoinpack1", false));
        return list;
    }

    // For Engine.Reset: a fresh store with no subscribers.
    internal static void Reset()
    {
        Client = new UM_InAppPurchaseManager();
        OnPurchaseFinished = null;
    }
}
