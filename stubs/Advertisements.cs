// Stand-in for the ad service (UnityEngine.Advertisements): no network and no ad. Show reports the
// outcome that the host has set (Finished unless set) to the options' callback.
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
        public static ShowResult outcome = ShowResult.Finished; // set by the host

        public static void Initialize(string gameId) { }

        public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(outcome);
    }
}
