// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo). It answers on a later frame, as a store does, and answers unpaid: billing is
// supported, the products asked for are available, and a purchase fails. Only a test's own call may
// put a product in paidProducts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GoogleIAB
{
    public static readonly List<string> paidProducts = new List<string>();

    public static void init(string publicKey)
    {
        GoogleIABManager.answer(() => GoogleIABManager.raise(GoogleIABManager.billingSupported));
    }

    public static void queryInventory(string[] skus)
    {
        List<GooglePurchase> purchases = skus.Where(paidProducts.Contains).Select(s => new GooglePurchase { productId = s }).ToList();
        List<GoogleSkuInfo> products = skus.Select(s => new GoogleSkuInfo { productId = s }).ToList();
        GoogleIABManager.answer(() => GoogleIABManager.raise(GoogleIABManager.querySucceeded, purchases, products));
    }

    public static void purchaseProduct(string sku)
    {
        if (paidProducts.Contains(sku))
            GoogleIABManager.answer(() => GoogleIABManager.raise(GoogleIABManager.purchaseSucceeded, new GooglePurchase { productId = sku }));
        else
            GoogleIABManager.answer(() => GoogleIABManager.raise(GoogleIABManager.purchaseFailed, "unpaid"));
    }

    public static void unbindService() { }
    public static void setAutoVerifySignatures(bool verify) { }
    public static void enableLogging(bool shouldEnable) { }
}

/// <summary>Raises the store's answers from the scene, one frame after the call.</summary>
public class GoogleIABManager : MonoBehaviour
{
    public static event Action<string> billingNotSupportedEvent;
    public static event Action billingSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;

    internal static Delegate billingSupported { get { return billingSupportedEvent; } }
    internal static Delegate querySucceeded { get { return queryInventorySucceededEvent; } }
    internal static Delegate purchaseSucceeded { get { return purchaseSucceededEvent; } }
    internal static Delegate purchaseFailed { get { return purchaseFailedEvent; } }

    private readonly List<Action> answers = new List<Action>();

    internal static void answer(Action answer)
    {
        GoogleIABManager manager = (GoogleIABManager)FindObjectOfType(typeof(GoogleIABManager))
            ?? new GameObject("GoogleIABManager").AddComponent<GoogleIABManager>();
        manager.answers.Add(answer);
    }

    // Handlers left by a scene that is gone are not called.
    internal static void raise(Delegate handlers, params object[] args)
    {
        if (handlers == null)
            return;
        foreach (Delegate d in handlers.GetInvocationList())
            if (!(d.Target is Component) || Engine.objects.Contains(((Component)d.Target).gameObject))
                d.DynamicInvoke(args);
    }

    public virtual void Update()
    {
        Action[] now = answers.ToArray();
        answers.Clear();
        foreach (Action a in now)
            a();
    }
}

public enum GooglePurchaseState { Purchased }

public class GooglePurchase
{
    public string productId;
    public GooglePurchaseState purchaseState = GooglePurchaseState.Purchased;
}

public class GoogleSkuInfo
{
    public string productId;
}
