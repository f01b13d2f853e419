// Stand-in for the StartApp SDK (namespace StartApp), the last network of the game's waterfall. No
// ad network is reachable here: each call only says what it was asked.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() => Console.WriteLine("StartApp: loadAd");
        public static void showAd() => Console.WriteLine("StartApp: showAd");
    }
}
