// Stand-in for the Adsorb ad SDK: no ads are shown. Each AdsorbAds call logs one line with its
// name and arguments. AdsorbEvents holds the SDK's callbacks as static delegate fields, so that
// whoever plays the ad network (the example's `ad` command, a test) raises them; nothing here
// reports an ad ready or grants a reward by itself.
using System;
using UnityEngine;

public static class AdsorbAds
{
    public static void ShowInterstitialAd()
    {
        Log("ShowInterstitialAd");
    }

    public static void ShowHelperAd()
    {
        Log("ShowHelperAd");
    }

    public static void ShowNeutralAd()
    {
        Log("ShowNeutralAd");
    }

    public static void ShowSuccessAd()
    {
        Log("ShowSuccessAd");
    }

    public static void ShowNewsletter()
    {
        Log("ShowNewsletter");
    }

    public static void ReportAchievement(string achievement)
    {
        Log("ReportAchievement", achievement);
    }

    public static void EnableLocalNotification(string message)
    {
        Log("EnableLocalNotification", message);
    }

    public static void EnterGameScreen(string screen, bool isMenu)
    {
        Log("EnterGameScreen", screen, isMenu);
    }

    public static void LeaveGameScreen()
    {
        Log("LeaveGameScreen");
    }

    public static void SetSuccessAdsAutoMode(string title, string message, bool enabled)
    {
        Log("SetSuccessAdsAutoMode", title, message, enabled);
    }

    public static void SetHelperAdsAutoMode(string title, string message, string reward, string button, bool enabled)
    {
        Log("SetHelperAdsAutoMode", title, message, reward, button, enabled);
    }

    public static void SetNeutralAdsAutoMode(string title, string message, bool enabled)
    {
        Log("SetNeutralAdsAutoMode", title, message, enabled);
    }

    public static void RewardedAdSetupComplete()
    {
        Log("RewardedAdSetupComplete");
    }

    private static void Log(string call, params object[] arguments)
    {
        Debug.Log("AdsorbAds." + call + "(" + string.Join(", ", arguments) + ")");
    }
}

public static class AdsorbEvents
{
    public static Action<string> adsorbOnSuccessRewardedAdReady;
    public static Action<string> adsorbOnSuccessRewardedAdUnavailable;
    public static Action<string> adsorbOnSuccessRewardGranted;
    public static Action<string> adsorbOnSuccessRewardedAdDismissed;
    public static Action<string> adsorbOnSuccessRewardedAdFailed;

    public static Action<string> adsorbOnHelperRewardedAdReady;
    public static Action<string> adsorbOnHelperRewardedAdUnavailable;
    public static Action<string> adsorbOnHelperRewardGranted;

    public static Action<string> adsorbOnNeutralRewardedAdReady;
    public static Action<string> adsorbOnNeutralRewardedAdUnavailable;
    public static Action<string> adsorbOnNeutralRewardGranted;
    public static Action<string> adsorbOnNeutralRewardedAdDismissed;
    public static Action<string> adsorbOnNeutralRewardedAdFailed;

    public static Action<int> adsorbOnVirtualCurrencyGranted;
}
