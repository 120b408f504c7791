/*
 * These tests check the bridge to Android in both directions. Outgoing calls are made on
 * ZenvirixCMS.Instance and compared with the "Android <- " log lines. Incoming answers are sent as
 * UnitySendMessage messages through Native, and the tests check which lines they log, which flags
 * and IDs they set, and which calls they make in reply.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The bridge to the Android side, and the native side's answers sent by UnitySendMessage.
/// </summary>
public class ZenvirixCMSTests : LaunchTest
{
    [Fact]
    public void EveryBridgeCallReachesTheAndroidSideByItsMethodName()
    {
        ZenvirixCMS cms = ZenvirixCMS.Instance;
        // No option or field ID has been set yet, so the button only logs an error and sends
        // nothing to Android.
        cms.GetValueFromServerByButton();
        Assert.Equal(new[] { "Error Contacting Android!" }, Lines());
        cms.SetOptionIDByButton(10);
        cms.SetFieldIDByButton(83);
        // Once option 10 and field 83 are set, the same button sends getValueFromServer(10, 83).
        cms.GetValueFromServerByButton();
        cms.GetValueFromServer(11, 84);
        cms.IsBannerAvailable(1);
        cms.ShowBanner(1);
        cms.HideBanner();
        cms.IsInterstitialAvailable(5);
        cms.ShowInterstitial(5);
        cms.IsVideoRewardAvailable(4);
        cms.ShowVideoReward(4);
        cms.ShowStickeeAds(6);
        cms.IsStickeeAdsAvailable(6);
        cms.GetCurrentTimeFromServer();
        cms.IsADreadyForActionForID(8);
        cms.CMSLoadingStarted();
        cms.CMSLoadingHidden();
        cms.ShowExitInterstitial(2);
        cms.ShowStartInterstitial(9);
        cms.StartInterstitialBeforeSplashFinished();
        // The calls come out in order under their Android method names, which can differ from the
        // C# ones, as getValueFromServer does.
        Assert.Equal(new[] { "getValueFromServer(10, 83)", "getValueFromServer(11, 84)", "IsBannerAvailable(1)", "ShowBanner(1)", "HideBanner()",
            "IsInterstitialAvailable(5)", "ShowInterstitial(5)", "IsVideoRewardAvailable(4)", "ShowVideoReward(4)", "ShowStickeeAds(6)",
            "IsStickeeAdsAvailable(6)", "GetCurrentTimeFromServer()", "IsADreadyForActionForID(8)", "CMSLoadingStarted()", "CMSLoadingHidden()",
            "ShowExitInterstitial(2)", "ShowStartInterstitial(9)", "StartInterstitialBeforeSplashFinished()" }, AndroidCalls());
    }

    [Fact]
    public void StatusCallbacksAreLogged()
    {
        Native("OnCMSReady", "true");
        Native("ShowMessage", "hello");
        Native("BannerStatus", "NotReady");
        Native("ADstatus", "Ready#3");
        Native("StickeeStatus", "NotReady#6");
        Native("CurrentTime", "13.12.2026");
        // Each callback writes exactly one log line and makes no Android call, because Lines holds
        // only these six lines.
        Assert.Equal(new[] { "CMS je inicijalizovan :)", "showMessage hello", "BANNER UNAVAILABLE", "AD WITH ID: 3 IS READY",
            "Stickee WITH ID: 6 NOT READY", "Trenutno vreme na serveru je: 13.12.2026" }, Lines());
    }

    [Fact]
    public void AReadyInterstitialIsShownAndBannerChangesShowOrHideTheBanner()
    {
        // A ready interstitial is shown at once with its own ID. A not-ready one causes no call.
        Native("InterstitialStatus", "Ready#7");
        Native("InterstitialStatus", "NotReady#8");
        // Changes in banner status show banner 1 or hide the banner.
        Native("BannerChangeToReady", "");
        Native("BannerChangeToNotReady", "");
        Assert.Equal(new[] { "ShowInterstitial(7)", "ShowBanner(1)", "HideBanner()" }, AndroidCalls());
    }

    [Fact]
    public void OnlyOption10WithField83IsReadFromTheServersAnswer()
    {
        // Answers take the form value#option#field.
        Native("ReturnedValueFromServer", "v#10#83");
        Native("ReturnedValueFromServer", "v#10#84");
        Native("ReturnedValueFromServer", "v#11#83");
        // Each rejected answer names the ID that did not match: the field for 10/84 and the option
        // for 11/83.
        Assert.Equal(new[] { "Procitana vrednost sa servera je: v , za optionID: 10 , za fieldID: 83",
            "GRESKA. Lose prosledjena field_ID f-ji ReturnedValueFromServer iz Native dela",
            "GRESKA. Lose prosledjena option_ID f-ji ReturnedValueFromServer iz Native dela" }, Lines());
    }

    [Fact]
    public void APositiveStartInterstitialIdIsTakenAndZeroOnlyClearsReady()
    {
        Native("SetStartInterstitialAvailability", "7");
        Assert.True(ZenvirixCMS.startInterstitialReady);
        // An ID of 0 clears the ready flag but keeps the last ID taken, which is 7.
        Native("SetStartInterstitialAvailability", "0");
        Assert.False(ZenvirixCMS.startInterstitialReady);
        Assert.Equal(7, ZenvirixCMS.START_INTERSTITIAL_ID);
    }

    [Fact]
    public void BannerShownedHidesAnActiveBanner()
    {
        // A new active object named ZenvirixBanner stands in for the banner, and the BannerShowned
        // callback turns it off.
        GameObject banner = new GameObject("ZenvirixBanner");
        Native("BannerShowned", "");
        Assert.False(banner.activeSelf);
    }
}
