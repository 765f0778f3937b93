// Stand-in for the IronSource ads SDK: no rewarded video is ever ready, unless a test says one is.
// It records how many videos it was asked to show.
public class IronSource
{
    static readonly IronSource agent = new IronSource();
    bool rewardedVideoReady;

    public static IronSource Agent { get { return agent; } }
    public int rewardedVideosShown { get; private set; }

    public bool isRewardedVideoAvailable() { return rewardedVideoReady; }
    public void showRewardedVideo() { if (rewardedVideoReady) rewardedVideosShown++; }

    /// <summary>For tests only: a rewarded video is ready, or none is.</summary>
    public void SetRewardedVideoReadyForTest(bool ready) { rewardedVideoReady = ready; }

    internal static void Reset() { agent.rewardedVideoReady = false; agent.rewardedVideosShown = 0; }
}
