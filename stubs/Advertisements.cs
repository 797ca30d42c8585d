// Stand-in for Unity Ads (UnityEngine.Advertisements): it shows nothing and prints the placement.
// It answers ready and reports Finished, unless a test's own call sets ready or result.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions options = null)
        {
            Engine.Log("Ad shows " + placementId);
            options?.resultCallback?.Invoke(ready ? result : ShowResult.Failed);
        }
    }
}
