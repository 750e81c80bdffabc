/*
 * Handles interstitial ad events: the load result is ignored, a click on the close button quits
 * the application, and each show event only writes a log line.
 */
using UnityEngine;

public class NendAdInterstitialCallbackImpl : NendAdInterstitialCallback
{

    // 広告読み込み結果受け取り処理
    public void OnFinishLoadInterstitialAd(NendAdInterstitialStatusCode statusCode)
    {


    }

    // クリックイベント受け取り用のコールバック
    public void OnClickInterstitialAd(NendAdInterstitialClickType clickType)
    {
        // 閉じるボタンがクリックされました
        if (clickType == NendAdInterstitialClickType.CLOSE)
        {
            // Closing the ad ends the whole app rather than returning to the game.
            Application.Quit();
        }
    }

    public void OnShowInterstitialAd(NendAdInterstitialShowResult showResult)
    {
        // ログ出力
        Debug.Log("+++++ OnShowInterstitialAd");
    }

}
