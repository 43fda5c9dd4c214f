// Stand-in for the Unibill store plug-in: not Unibill, just the members that the game's scripts call.
// There is no store here, so every purchase asked for answers unpaid; only a test's own call to completePurchase completes one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public enum UnibillState { SUCCESS }

public class PurchasableItem
{
    public string Id;
    public string name;
}

public static class Unibiller
{
    static PurchasableItem[] items;
    static readonly List<PurchasableItem> completed = new List<PurchasableItem>();
    public static event Action<UnibillState> onBillerReady;
    public static event Action<PurchasableItem> onPurchaseComplete;

    // The game's inventory, one "id name" a line, read once from its Resources folder.
    public static PurchasableItem[] AllNonConsumablePurchasableItems => items ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "unibillInventory.txt"))
        .Select(line => line.Split(' ')).Select(item => new PurchasableItem { Id = item[0], name = item[1] }).ToArray();

    public static void Initialise()
    {
        _ = AllNonConsumablePurchasableItems;
        onBillerReady?.Invoke(UnibillState.SUCCESS);
    }

    public static void initiatePurchase(PurchasableItem item) => UnityEngine.Debug.Log("purchase of " + item.name + " asked: no store here, unpaid");

    public static int GetPurchaseCount(PurchasableItem item) => completed.Count(p => p.Id == item.Id);

    public static void restoreTransactions()
    {
        foreach (var item in completed.DistinctBy(p => p.Id).ToList()) onPurchaseComplete?.Invoke(item);
    }

    public static void completePurchase(PurchasableItem item)
    {
        completed.Add(item);
        onPurchaseComplete?.Invoke(item);
    }
}
