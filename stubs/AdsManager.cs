// Stand-in for the ad networks (Unity Ads, Chartboost, AppLovin) and the store pages: it shows
// nothing and logs one line naming what was asked.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager instance = new AdsManager();

    public void HideBanner() => Debug.Log("ads: hide banner");
    public void ShowUnityAd() => Debug.Log("ads: Unity ad");
    public void ShowChartBoost() => Debug.Log("ads: Chartboost ad");
    public void ShowAppLovin() => Debug.Log("ads: AppLovin ad");
    public void ShowInterstitial() => Debug.Log("ads: interstitial ad");
    public void RateUs() => Debug.Log("store: rate us page");
    public void MoreApps() => Debug.Log("store: more apps page");
}
