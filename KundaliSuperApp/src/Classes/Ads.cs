/*
 * Wraps the shared CrossMauiMTAdmob interstitial so the app can show a full-screen ad at some
 * events. The constructor hooks the plugin's load events, which set or clear the two flags.
 * LoadInterstitialAd starts a request. ShowInterstitialAd either shows an ad that is ready or, by
 * chance, requests one for a later call.
 */
using Plugin.MauiMTAdmob;
using Plugin.MauiMTAdmob.Extra;
using System;
using Microsoft.Maui.Networking;

namespace KundaliSuperApp.Classes
{
    public class Ads
    {
        public bool InterstitialLoaded { get; set; }
        /// <summary>
        /// True from a load request until either plugin event fires, so a second request cannot
        /// start while one is pending.
        /// </summary>
        public bool LoadingInterstitial { get; set; }
        public string InterstitialCode { get; set; }
        public int AdPercentage { get; set; } //probability of loading an ad on a particular event
        /// <summary>
        /// MinValue lets the first call pass the gap check.
        /// </summary>
        public DateTime DateInterstitialShown { get; set; } = DateTime.MinValue;
        public Ads(string interStitialCode, int adPercentage)
        {
            CrossMauiMTAdmob.Current.OnInterstitialLoaded += Current_OnInterstitialLoaded;
            CrossMauiMTAdmob.Current.OnInterstitialFailedToLoad += Current_OnInterstitialFailedToLoad;
            InterstitialCode = interStitialCode;
            AdPercentage = adPercentage;
        }
        private void Current_OnInterstitialFailedToLoad(object sender, MTEventArgs e)
        {
            InterstitialLoaded = false;
            LoadingInterstitial = false;
        }

        private void Current_OnInterstitialLoaded(object sender, EventArgs e)
        {
            InterstitialLoaded = true;
            LoadingInterstitial = false;
        }
        public void LoadInterstitialAd()
        {
            if (!LoadingInterstitial)
            {
                CrossMauiMTAdmob.Current.LoadInterstitial(InterstitialCode);
                LoadingInterstitial = true;
            }
        }
        public void ShowInterstitialAd()
        {
            if (Connectivity.Current.NetworkAccess == NetworkAccess.Internet)
            {
                DateTime now = DateTime.Now;
                // Example: an ad shown at 10:00:00 blocks a call at 10:00:20, while a call at
                // 10:00:29 may show or load one.
                TimeSpan interval = new TimeSpan(0, 0, 28);

                if (now.Subtract(DateInterstitialShown) > interval)
                {
                    if (InterstitialLoaded)
                    {
                        CrossMauiMTAdmob.Current.ShowInterstitial();
                        // Cleared so the same loaded ad is not shown twice.
                        InterstitialLoaded = false;
                        DateInterstitialShown = DateTime.Now;
                    }
                 else   if (!LoadingInterstitial && Functs.RandomNum(1, 100) <= AdPercentage)
                    {
                        // When no ad is ready, this only compares a RandomNum draw from 1 to 100
                        // with AdPercentage to decide whether to start a load, and shows nothing
                        // now.
                        LoadInterstitialAd();
                    }
                }
            }
        }
    }

}
