// Stand-in for the ads plugin Plugin.MauiMTAdmob (not obtainable here). No ad service is reachable: every
// interstitial load reports failure a moment later, as a real failed request would, and nothing is ever shown.
using Plugin.MauiMTAdmob.Extra;

namespace Plugin.MauiMTAdmob
{
    public interface IMauiMTAdmob
    {
        event EventHandler OnInterstitialLoaded;
        event EventHandler<MTEventArgs> OnInterstitialFailedToLoad;
        void LoadInterstitial(string adUnit);
        void ShowInterstitial();
    }

    public static class CrossMauiMTAdmob
    {
        public static IMauiMTAdmob Current { get; } = new NoAdService();

        private sealed class NoAdService : IMauiMTAdmob
        {
#pragma warning disable CS0067 // never raised: no ad ever loads
            public event EventHandler OnInterstitialLoaded;
#pragma warning restore CS0067
            public event EventHandler<MTEventArgs> OnInterstitialFailedToLoad;

            /// <summary>
            /// Reports the failure after a short delay, off the caller's thread, so the caller has set its
            /// own "loading" state before the failure clears it.
            /// </summary>
            public void LoadInterstitial(string adUnit)
            {
                _ = Task.Delay(100).ContinueWith(_ => OnInterstitialFailedToLoad?.Invoke(this, new MTEventArgs()));
            }

            public void ShowInterstitial()
            {
            }
        }
    }
}
