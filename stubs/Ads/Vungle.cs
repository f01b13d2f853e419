// Stand-in for the Vungle SDK (global namespace). No ad network is reachable here: no ad is ever available.
using System;

public static class Vungle
{
    public static bool isAdvertAvailable(string placementId) => false;
    public static void playAd(string placementId) => Console.WriteLine("Vungle: playAd " + placementId);
    public static void loadAd(string placementId) => Console.WriteLine("Vungle: loadAd " + placementId);
}
