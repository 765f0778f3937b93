// Stand-in for the Umeng analytics SDK (Umeng.Analytics): it sends nothing and records each call.
using System.Collections.Generic;

namespace Umeng
{
    public static class Analytics
    {
        static readonly List<string> calls = new List<string>();
        /// <summary>Each call as "name" or "name:arguments".</summary>
        public static IReadOnlyList<string> Calls { get { return calls; } }
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { calls.Add("Start:" + appKey + "," + channelId); }
        public static void onPause() { calls.Add("onPause"); }
        public static void onResume() { calls.Add("onResume"); }
        public static void onKillProcess() { calls.Add("onKillProcess"); }
        internal static void Reset() { calls.Clear(); }
    }
}
