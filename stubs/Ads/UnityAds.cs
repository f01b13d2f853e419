// Stand-in for Unity Ads (namespace UnityEngine.Advertisements). No ad network is reachable here:
// no video is ready unless a test's own call makes one ready; showing it uses it up.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool videoReady;

        /// <summary>For tests only: makes a video ready, or takes it away.</summary>
        public static void SetReadyForTest(bool ready) => videoReady = ready;

        public static bool IsReady() => videoReady;
        public static bool IsReady(string placementId) => videoReady;

        public static void Show()
        {
            Console.WriteLine("Unity Ads: Show");
            videoReady = false;
        }

        /// <summary>Shows the video and reports it watched to the options' callback.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Unity Ads: Show " + placementId);
            videoReady = false;
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
