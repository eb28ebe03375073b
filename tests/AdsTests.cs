/*
 * Drives the ad controller of a started game: each test picks a platform, moves time on and clicks
 * with typed commands, calls the controller's methods, and then checks rewards, Time.timeScale,
 * the pause and not-loaded panels, and the printed output.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsTests : Game
{
    AdsController Ads => Get<AdsController>("Ads");

    [Fact]
    public void RewardedVideoPaysOnceBehindThePausePanel()
    {
        Start(RuntimePlatform.Android);
        Type("wait 0.1");
        Assert.True(Ads.MY_IsRewardedReady());
        int rewards = 0;
        Ads.MY_ShowRewardedVideo(() => rewards++);
        Type("wait 0.1");
        // The reward is paid once, and the game stays paused at timeScale 0 under PanelPause until
        // Continue is clicked.
        Assert.Equal(1, rewards);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("PanelPause").activeSelf);
        Type("click Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("PanelPause").activeSelf);
    }

    [Fact]
    public void AdsTurnThroughTheStartedServices()
    {
        Start(RuntimePlatform.Android);
        Type("wait 0.1");
        string output = Type("call Ads MY_ShowInterstitial", "click Continue", "call Ads MY_ShowInterstitial", "click Continue", "call Ads MY_ShowInterstitial");
        // Three interstitials in a row come from three different services, in this order.
        Assert.Matches("Unity Ads shows Interstitial_Android(.|\n)*AdMob shows InterstitialAd(.|\n)*AppLovin shows interstitial", output);
    }

    [Fact]
    public void NothingReadyShowsTheNotLoadedPanel()
    {
        Type("wait 0.1");
        Assert.False(Ads.MY_IsInterstitialReady());
        int rewards = 0;
        Ads.MY_ShowRewardedVideo(() => rewards++);
        Assert.Equal(0, rewards);
        Assert.True(Find("PanelAdsNotLoaded").activeSelf);
        Type("click CloseAdsNotLoaded");
        Assert.False(Find("PanelAdsNotLoaded").activeSelf);
    }

    [Fact]
    public void AppLovinAskedTooEarlyStillPaysOnce()
    {
        Start(RuntimePlatform.Android);
        var appLovin = Get<Ads_AppLovin>("Ads");
        int rewards = 0;
        // Asked before the 0.1 s wait, AppLovin pays nothing. After the wait and a second request,
        // exactly one reward has been paid for the two requests.
        appLovin.MY_ShowRewardedVideo(() => rewards++);
        Assert.Equal(0, rewards);
        Type("wait 0.1");
        appLovin.MY_ShowRewardedVideo(() => rewards++);
        Assert.Equal(1, rewards);
    }

    [Fact]
    public void AFailedLoadIsRetriedAfterTheBackoff()
    {
        string output = Type("wait 1.9");
        // Each failed load is logged once in the first 1.9 s and once more in the next 0.3 s, so
        // each retry falls between 1.9 and 2.2 s.
        Assert.Single(Regex.Matches(output, "Ads: Rewarded, F"));
        Assert.Single(Regex.Matches(output, "Ads: AdMob Rewarded, F"));
        output = Type("wait 0.3");
        Assert.Single(Regex.Matches(output, "Ads: Rewarded, F"));
        Assert.Single(Regex.Matches(output, "Ads: AdMob Rewarded, F"));
    }

    [Fact]
    public void ALoadedSceneShowsTheAdsOfItsEntryUntilAdsAreDisabled()
    {
        Start(RuntimePlatform.Android);
        Type("wait 0.1");
        string output = Type("click ToMenu");
        Assert.Contains("shows Interstitial_Android", output);
        Assert.Contains("AdMob banner <admob-banner-id-android> shown", output);
        Assert.True(Find("PanelPause").activeSelf);

        // With the first entry cleared, the next LoadMain shows no interstitial but still shows
        // the banner as none. After MY_DisableAds, neither is shown.
        Ads.isShowInterstitialList[0] = false;
        output = Type("click Continue", "wait 0.1", "click LoadMain");
        Assert.DoesNotContain(" shows ", output);
        Assert.Contains("banner <none> shown", output);

        output = Type("call Ads MY_DisableAds", "click LoadMain", "call Ads MY_ShowInterstitial");
        Assert.Contains("banner <none> hidden", output);
        Assert.DoesNotContain(" shown", output);
        Assert.DoesNotContain(" shows ", output);
    }
}
