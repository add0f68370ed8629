// Stand-in for the Google Mobile Ads (AdMob) SDK: an interstitial is filled a frame after its
// request; showing it prints a line and closes it at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build () { return new AdRequest(); }
        }
    }

    public class BannerView { }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> AdClosed;
        string unitId;
        bool requested;
        float requestedAt;

        public InterstitialAd (string unitId) { this.unitId = unitId; }

        public void LoadAd (AdRequest request)
        {
            Debug.Log("[AdMob] request interstitial " + unitId);
            requested = true;
            requestedAt = Time.unscaledTime;
        }

        // Filled once a frame has passed since the request.
        public bool IsLoaded () { return requested && Time.unscaledTime > requestedAt; }

        public void Destroy () { requested = false; }

        public void Show ()
        {
            Debug.Log("[AdMob] show interstitial " + unitId);
            requested = false;
            if (AdClosed != null) AdClosed(this, EventArgs.Empty);
        }
    }
}
