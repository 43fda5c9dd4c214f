// Stand-in for the Unibill store plug-in: not Unibill, just the members that the game's scripts call.
using System;

public enum UnibillState { SUCCESS }

public class PurchasableItem
{
    public string Id;
    public string name;
}

public static class Unibiller
{
    public static event Action<UnibillState> onBillerReady;
    public static event Action<PurchasableItem> onPurchaseComplete;
    public static PurchasableItem[] AllNonConsumablePurchasableItems => new PurchasableItem[0];
    public static void Initialise() { }
    public static void initiatePurchase(PurchasableItem item) { }
    public static int GetPurchaseCount(PurchasableItem item) => 0;
    public static void restoreTransactions() { }
}
