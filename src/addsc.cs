using UnityEngine;

public class addsc : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Loads the interstitial at start so camsc's button can show it.
        NendAdInterstitial.Instance.Load("YOUR_NEND_API_KEY", "YOUR_NEND_SPOT_ID");
        NendAdInterstitial.Instance.Callback = new NendAdInterstitialCallbackImpl();
    }

    // Update is called once per frame
    void Update()
    {

    }

}
