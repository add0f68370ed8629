// Stand-in for the MoPub ads SDK: requests and shows are printed; a request is answered as filled on
// a later frame (setting LOADED), as the SDK's callback to MoPubManager would be.
using UnityEngine;

public static class MoPub
{
    public static void requestInterstitialAd (string adUnitId, string keywords)
    {
        Debug.Log("[MoPub] request interstitial " + adUnitId);
        MoPubManager.Request();
    }

    public static void showInterstitialAd (string adUnitId)
    {
        Debug.Log("[MoPub] show interstitial " + adUnitId);
    }
}

public class MoPubManager : MonoBehaviour
{
    public enum INTERSTITIAL_STATES { SHOWN, LOADING, LOADED }
    public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.SHOWN;

    static MoPubManager instance;
    bool pending;
    float requestedAt;

    internal static void Request ()
    {
        if (!instance)
        {
            GameObject g = new GameObject("MoPubManager");
            DontDestroyOnLoad(g);
            instance = g.AddComponent<MoPubManager>();
        }
        instance.pending = true;
        instance.requestedAt = Time.unscaledTime;
    }

    void Update ()
    {
        if (!pending || Time.unscaledTime <= requestedAt) return;
        pending = false;
        INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.LOADED;
        Debug.Log("[MoPub] interstitial loaded");
    }
}
