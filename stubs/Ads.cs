// Plain stand-ins for the ad services the game calls: the rewarded-video service
// (UnityEngine.Advertisements) and the two banner plug-ins, DorbeVan and TeldetixAli.
// No ad is fetched or shown; each call prints what would be shown.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // A video is ready and is watched to the end, unless a test sets otherwise.
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Ad shown: " + placementId + ", " + result);
            options.resultCallback(result);
        }
    }
}

public static class DorbeVan
{
    public enum TeldetixAdPostion { BannerTop, BannerTopRight }

    public static void ShowAddBanner(TeldetixAdPostion position) => Console.WriteLine("Banner at " + position);
}

public static class TeldetixAli
{
    public enum TeldetixAdPostion { top, middle, bottom }

    public static void ShowAddBanner(TeldetixAdPostion position) => Console.WriteLine("Banner at " + position);
}
