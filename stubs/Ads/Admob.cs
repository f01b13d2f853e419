// Stand-in for the AdMob plugin (namespace admob). No ad network is reachable here: no interstitial
// or rewarded video is ever ready; banners are kept by name so a run can see which are showing.
using System;
using System.Collections.Generic;

namespace admob
{
    public sealed class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle");
        readonly string name;

        AdSize(string name) => this.name = name;
        public override string ToString() => name;
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 1;
        public const int MIDDLE_LEFT = 4;
    }

    public sealed class Admob
    {
        static readonly Admob instance = new Admob();

        /// <summary>The banners showing, by name, with their size and position.</summary>
        public readonly Dictionary<string, (AdSize size, int position)> banners = new Dictionary<string, (AdSize, int)>();

        public static Admob Instance() => instance;

        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName)
        {
            banners[instanceName] = (size, position);
            Console.WriteLine($"AdMob: showBannerRelative {instanceName} {size}");
        }

        public void removeBanner(string instanceName) => banners.Remove(instanceName);

        public bool isInterstitialReady() => false;
        public void showInterstitial() => Console.WriteLine("AdMob: showInterstitial");
        public void loadInterstitial() => Console.WriteLine("AdMob: loadInterstitial");
        public bool isRewardedVideoReady() => false;
        public void showRewardedVideo() => Console.WriteLine("AdMob: showRewardedVideo");
    }
}
