// Stand-in for the Unity Ads and AdMob services: no network; an ad that shows is printed.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        /// <summary>
        /// An ad of the default placement is ready once the service is initialized.
        /// </summary>
        public static bool IsReady()
        {
            return isInitialized;
        }

        public static void Show()
        {
            Console.WriteLine("Ad: Unity Ads video");
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// An interstitial shows once; another needs a new request.
        /// </summary>
        public void Show()
        {
            Console.WriteLine("Ad: AdMob interstitial " + adUnitId);
            loaded = false;
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
