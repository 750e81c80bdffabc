// Stand-in for the nend ad SDK's interstitial (no ad network here): Show tells the registered
// callback that the ad was shown and then that the player closed it.
using UnityEngine;

public enum NendAdInterstitialStatusCode { LOADED }
public enum NendAdInterstitialClickType { CLOSE }
public enum NendAdInterstitialShowResult { SHOWN }

public interface NendAdInterstitialCallback
{
    void OnFinishLoadInterstitialAd(NendAdInterstitialStatusCode statusCode);
    void OnClickInterstitialAd(NendAdInterstitialClickType clickType);
    void OnShowInterstitialAd(NendAdInterstitialShowResult showResult);
}

public class NendAdInterstitial
{
    public static NendAdInterstitial Instance { get; } = new NendAdInterstitial();
    public NendAdInterstitialCallback Callback;

    public void Load(string apiKey, string spotId) => Debug.Log("ad loaded: " + spotId);

    public void Show()
    {
        Callback?.OnShowInterstitialAd(NendAdInterstitialShowResult.SHOWN);
        Callback?.OnClickInterstitialAd(NendAdInterstitialClickType.CLOSE);
    }
}
