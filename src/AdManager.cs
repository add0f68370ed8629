using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;
public class AdManager
{
    public const string AD_COUNT_PREFERENCE = "AD_COUNT_PREFERENCE";
    public const int SKIP_AD_TILL = 0;
    public const string TAPJOY_APP_SECRET_KEY = "YOUR_TAPJOY_SECRET_KEY";
    public const string TAPJOY_APP_ID = "YOUR_TAPJOY_APP_ID";
    public const string TAPJOY_RECONNECT_ID = "YOUR_TAPJOY_RECONNECT_ID";
    public const string CB_APPID = "YOUR_CHARTBOOST_APP_ID";
    public const string CB_APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";

    public const string AdMob_BannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    public const string AdMob_AllInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";


    public static int AD_COUNT_SESSION = 0;
    public static int AD_COUNT
    {
        get
        {
            return PlayerPrefs.GetInt(AD_COUNT_PREFERENCE, 0);
        }
        set
        {
            PlayerPrefs.SetInt(AD_COUNT_PREFERENCE, value);
        }
    }

    public static bool TAPJOY_INIT = false;

    #region PuchHouse
    public const string PH_GAMELAUNCH = "game_launch";
    public const string PH_LEVEL_SELECT = "level_select";
    public const string PH_GAMERESUME = "game_resume";
    public const string PH_LEVELCOMPLETE = "level_complete";
    public const string PH_STOREOPEN = "store_open";
    public const string PH_MAINMENU = "main_menu";
    public const string PH_INAPPOPEN = "iap_open";
    #endregion

    #region MPAdTypes
    public const int P_ANDROID = 0;
	public const int P_AMAZON = 1;
	
    public const int PLATFORM = P_ANDROID;
    public const string MP_BannerAd = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
    public const string MP_AllInterstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
    public const string MP_VIDEO = "YOUR_MOPUB_VIDEO_AD_UNIT_ID";
    #endregion


    public static BannerView bannerView;
    public static InterstitialAd interstitial;


    public static void RequestAdMobInterstitial()
    {
        if (PreferenceManager.AdsRemoved)
            return;
#if UNITY_EDITOR
        return;
#endif
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(AdMob_AllInterstitial);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
        UnityEngine.Debug.Log("RequestAdMobInterstitial");
    }
    public static void ShowAdmobInterstitial()
    {
        if (PreferenceManager.AdsRemoved)
            return;

        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.AdClosed += (sender, args) =>
            {
                RequestAdMobInterstitial();
            };
            interstitial.Show();
            UnityEngine.Debug.Log("ShowAdmonInterstitial");
        }
        else
        {
            RequestAdMobInterstitial();
        }
    }

    // Called when an ad request has successfully loaded.
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleAdLoaded event received.");
    }

    // Called when an ad request failed to load.
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        UnityEngine.Debug.Log(
            "HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    // Called when an ad is clicked.
    public void HandleAdOpened(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleAdClosing event received");
    }

    // Called when the user returned from the app after an ad click.
    public void HandleAdClosed(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleAdClosed event received");
    }

    // Called when the ad click caused the user to leave the application.
    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleAdLeftApplication event received");
    }

    // Called when an interstitial ad request has successfully loaded.
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleInterstitialLoaded event received.");
    }

    // Called when an interstitial ad request failed to load.
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        UnityEngine.Debug.Log(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    // Called when an interstitial ad is clicked.
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleInterstitialClosing event received");
    }

    // Called when the user returned from the app after an interstitial ad click.
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleInterstitialClosed event received");
    }

    // Called when the interstitial ad click caused the user to leave the application.
    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleInterstitialLeftApplication event received");
    }
    #region CB
    #endregion

    #region PUSHHOUSE_STUFF
    public static UpsightAdmanager upSightAdmanager
    {
        get
        {
            return GameObject.FindGameObjectWithTag("UpsightManager").GetComponent<UpsightAdmanager>();
        }
    }

	public static void ShowPHContent(string tag)
	{
		if (PreferenceManager.AdsRemoved)
			return;
	}
	#endregion

    private static void LoadMopubInterstitial()
    {
        UnityEngine.Debug.Log("AD_LOG: ADManager.LoadMopubInterstitial");
        if (PreferenceManager.AdsRemoved)
            return;
        if (!(MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED
            || MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADING))
        {
            UnityEngine.Debug.Log("AD_LOG: Loading Interstitial. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
            MoPub.requestInterstitialAd(AdManager.MP_AllInterstitial, "");
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.LOADING;
        }
        else
        {
            UnityEngine.Debug.Log("AD_LOG: Interstitial is already laoded. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
    }

    private static void LoadMopubVideo()
    {
        UnityEngine.Debug.Log("AD_LOG: ADManager.LoadMopubVideo");
        if (PreferenceManager.AdsRemoved)
            return;
        if (!(MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED
            || MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADING))
        {
            UnityEngine.Debug.Log("AD_LOG: Loading Interstitial. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
            MoPub.requestInterstitialAd(MP_VIDEO, "");
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.LOADING;
        }
        else
        {
            UnityEngine.Debug.Log("AD_LOG: Interstitial is already laoded. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
    }

    private static void ShowMopubINTERSTITIAL()
    {
        if (PreferenceManager.AdsRemoved)
            return;

        UnityEngine.Debug.Log("AD_LOG: Mopub full show");
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED)
        {
            MoPub.showInterstitialAd(MP_AllInterstitial);
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.SHOWN;
            SingeltonBase<GAManager>.Instance.LogDesignEvent("AdDisplayed:Level" + Constants.Selected_Level);
        }
        else
        {
            UnityEngine.Debug.Log("AD_LOG: Ad is not ready. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("AdFailed:Level" + Constants.Selected_Level);
        }
    }

    private static void ShowMopubVideo()
    {
        if (PreferenceManager.AdsRemoved)
            return;

        UnityEngine.Debug.Log("AD_LOG: Mopub video show");
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED)
        {
            MoPub.showInterstitialAd(MP_VIDEO);
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.SHOWN;
            SingeltonBase<GAManager>.Instance.LogDesignEvent("AdDisplayed:Level" + Constants.Selected_Level);
        }
        else
        {
            UnityEngine.Debug.Log("AD_LOG: Ad is not ready. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("AdFailed:Level" + Constants.Selected_Level);
        }
    }

	public static void ShowMopub()
	{
        if (AD_COUNT > SKIP_AD_TILL)
        {
            if (AD_COUNT == 1 || AD_COUNT % 3 == 0)
            {
                UnityEngine.Debug.Log("AD_LOG: ADManager.ShowMopubVideo");
                ShowMopubVideo();
            }
            else
            {
                UnityEngine.Debug.Log("AD_LOG: ADManager.ShowMopubInterstitial");
                ShowMopubINTERSTITIAL();
            }
        }
	}

	public static void LoadMopub()
	{
        UnityEngine.Debug.Log("AD_LOG: ADManager.LoadMopub");
        AD_COUNT++;
        if (AD_COUNT > SKIP_AD_TILL)
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("AdloadReq:Level" + Constants.Selected_Level);
            if (AD_COUNT == 1 || AD_COUNT % 3 == 0)
            {
                UnityEngine.Debug.Log("AD_LOG: ADManager.LoadMopub -> LoadMopubVideo");
                LoadMopubVideo();
            }
            else
            {
                UnityEngine.Debug.Log("AD_LOG: ADManager.LoadMopub -> LoadMopubInterstitial");
                LoadMopubInterstitial();
            }
        }
	}
}
