// Stand-in for the Heyzap SDK (namespace Heyzap). No ad network is reachable here: no ad is ever
// available, and a fetch fails.
using System;

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool IsAvailable() => false;
        public static void Show() => Console.WriteLine("Heyzap: HZInterstitialAd.Show");
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        static AdDisplayListener listener;

        public static bool IsAvailable() => false;
        public static void Show() => Console.WriteLine("Heyzap: HZIncentivizedAd.Show");
        public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

        /// <summary>Reports "fetch_failed" to the listener that was set, if any.</summary>
        public static void Fetch()
        {
            Console.WriteLine("Heyzap: HZIncentivizedAd.Fetch");
            listener?.Invoke("fetch_failed", "default");
        }
    }
}
