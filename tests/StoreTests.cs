/*
 * Checks the game's store and Google Play wiring. Each test starts the game with Launch, drives it
 * through Program.Command, and then inspects the printed output, PlayerPrefs, or the file behind
 * PlayerPrefs. A purchase is simulated by adding a product id to a purchase manager's paid
 * collection: "Remove_ads" for iOS and "remove_ads" for Android.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    [Theory]
    [InlineData("leaderboards")]
    [InlineData("achievements")]
    public void ServiceButtonsConnectToGooglePlayAndShowBothServices(string button)
    {
        Launch();
        Program.Command(button);
        string printed = Printed();
        Assert.Contains("Game Center: " + button + " shown", printed);
        Assert.Contains("Google Play: " + button + " shown", printed);
        // The connection flag must be written to the prefs file so that a later launch can read
        // it.
        Assert.Contains("WasConnectedToGP=1", File.ReadAllText(PlayerPrefs.path));
    }

    [Theory]
    [InlineData(1, GPConnectionState.STATE_CONNECTED)]
    [InlineData(0, GPConnectionState.STATE_UNCONFIGURED)]
    public void StartReconnectsAPlayerWhoWasConnected(int wasConnected, GPConnectionState state)
    {
        // The file is written before Launch because startup reads the stored flag.
        File.WriteAllText(PlayerPrefs.path, "WasConnectedToGP=" + wasConnected);
        Launch();
        Assert.Equal(state, GooglePlayConnection.state);
    }

    [Fact]
    public void BothStoresLoadAtMenuLoad()
    {
        Launch();
        string printed = Printed();
        Assert.Contains("Inited successfully", printed);
        Assert.Contains("Billing init complete inventory contains: 0 products", printed);
    }

    [Fact]
    public void RemoveAdsUnpaidFailsAndPaidDisablesAdsThroughEachStore()
    {
        Launch();
        Program.Command("removeads");
        // With nothing in paid, the purchase fails and the flag stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("IsAdsDisabled"));
        Assert.Contains("Product Purchase Failed: 1", Printed());

        IOSInAppPurchaseManager.instance.paid.Add("Remove_ads");
        Program.Command("removeads");
        Assert.Equal(1, PlayerPrefs.GetInt("IsAdsDisabled"));

        // The flag and the iOS paid set are cleared so this purchase can only succeed through the
        // Android store.
        PlayerPrefs.SetInt("IsAdsDisabled", 0);
        IOSInAppPurchaseManager.instance.paid.Clear();
        SA_Singleton<AndroidInAppPurchaseManager>.instance.paid.Add("remove_ads");
        Program.Command("removeads");
        Assert.Equal(1, PlayerPrefs.GetInt("IsAdsDisabled"));
    }

    [Fact]
    public void BillingSetUpDisablesAdsAlreadyPaidOnGooglePlay()
    {
        // The product is seeded before Launch because billing setup checks ownership during
        // startup.
        SA_Singleton<AndroidInAppPurchaseManager>.instance.paid.Add("remove_ads");
        Launch();
        Assert.Equal(1, PlayerPrefs.GetInt("IsAdsDisabled"));
    }

    [Fact]
    public void RestoreDisablesAdsOnlyWhenPaid()
    {
        Launch();
        Program.Command("restore");
        Assert.Equal(0, PlayerPrefs.GetInt("IsAdsDisabled"));
        IOSInAppPurchaseManager.instance.paid.Add("Remove_ads");
        Program.Command("restore");
        Assert.Equal(1, PlayerPrefs.GetInt("IsAdsDisabled"));
    }
}
