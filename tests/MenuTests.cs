/*
 * Calls the main menu's share and store methods directly and checks the ordered lines they leave
 * in the engine log, or, for a stored error flag, the dialog canvas and the pref.
 */
using UnityEngine;
using Xunit;

public class socialTests
{
    [Theory]
    [InlineData(RuntimePlatform.Android, "play.google.com")]
    [InlineData(RuntimePlatform.IPhonePlayer, "itunes.apple.com")]
    public void SharePagesCarryTheStoreLinkOfThePlatform(RuntimePlatform platform, string store)
    {
        Game.Load("mainmenu");
        // Switched after Load, which sets Android, and with no frame run, so the log holds just
        // the three share calls.
        Application.platform = platform;
        social share = Game.Find<social>("Main Camera");
        share.postToTwitter();
        share.postToFacebook();
        share.shareGplus();
        string[] pages = { "http://twitter.com/intent/tweet?", "http://www.facebook.com/dialog/feed?", "https://plus.google.com/share?" };
        Assert.Equal(3, Engine.log.Count);
        for (int i = 0; i < 3; i++)
        {
            Assert.StartsWith("Application.OpenURL " + pages[i], Engine.log[i]);
            Assert.Contains(store, Engine.log[i]);
        }
    }
}

public class storeBuyTests
{
    [Fact]
    public void StoreStartsBillingBuysAndRestoresThroughTheInventory()
    {
        Game.Load("mainmenu");
        Game.Run(0.1f);
        storeBuy store = Game.Find<storeBuy>("Main Camera");
        // Index 2 buys add_1000_coins, the third id queried; restoring queries the same three ids
        // again.
        store.buyProduct(2);
        store.restoreTransactions();
        string query = "GoogleIAB.queryInventory disable_ads add_200_coins add_1000_coins";
        Assert.Equal(new[] { "GoogleIAB.enableLogging True", "GoogleIAB.init YOUR_GOOGLE_PLAY_PUBLIC_KEY", query, "GoogleIAB.purchaseProduct add_1000_coins", query }, Engine.log);
    }

    [Theory]
    [InlineData("errorPurchaseDialog")]
    [InlineData("errorConsumeDialog")]
    public void ErrorFlagOpensItsDialogOnceAndIsCleared(string dialog)
    {
        Game.Load("mainmenu");
        // Set before the first frame: the dialog opens and the flag goes back to 0.
        PlayerPrefs.SetInt(dialog, 1);
        Game.Run(0.1f);
        Assert.True(Game.Find<Canvas>(dialog).enabled);
        Assert.Equal(0, PlayerPrefs.GetInt(dialog));
    }
}
