using UnityEngine;
using Xunit;

public class StoreTests
{
    static readonly string[] Bought = { "horse1", "horse2", "horse3", "horse4", "horse5", "allhorses", "full" };

    [Fact]
    public void PurchasesAskedFromTheButtonsBuyNothing()
    {
        var output = Play.Printed(() =>
        {
            Play.Start("menu");
            Play.Run("click lock_fun", "click restore");
            Play.Start("horseselection");
            Play.Run("click lock1", "click lock2", "click lock3", "click lock4", "click lock5", "click unlock");
        });
        Assert.Contains("onBillerReady:SUCCESS", output);
        Assert.Contains("purchase of full asked", output);
        Assert.Contains("purchase of allhorses asked", output);
        Assert.Equal("select", Play.Selected.name);
        Assert.All(Bought, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
    }

    [Fact]
    public void ACompletedPurchaseSavesWhatItsIdBuys()
    {
        Play.Start("menu");
        var items = Unibiller.AllNonConsumablePurchasableItems;
        for (int i = 0; i < items.Length; i++)
        {
            PlayerPrefs.DeleteAll();
            Unibiller.completePurchase(items[i]);
            Assert.All(Bought, key => Assert.Equal(key == Bought[i] || (i == 5 && key.StartsWith("horse")) ? 1 : 0, PlayerPrefs.GetInt(key)));
        }
    }

    [Fact]
    public void RestoreReannouncesACompletedPurchase()
    {
        Play.Start("menu");
        Unibiller.completePurchase(Unibiller.AllNonConsumablePurchasableItems[6]);
        PlayerPrefs.DeleteAll();
        Play.Run("click restore");
        Assert.Equal(1, PlayerPrefs.GetInt("full"));
    }
}
