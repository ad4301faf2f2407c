// Stand-in for the Appodeal ads SDK's Appodeal API: ads are not rebuilt. An ad is always loaded;
// a shown rewarded video reports shown, finished and closed(true) on a later frame.
using System.Collections.Generic;

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int INTERSTITIAL = 1 << 0;
        public const int REWARDED_VIDEO = 1 << 1;

        // Stand-in only: every ad type shown, in order, for a run to read.
        public static readonly List<int> Shown = new List<int>();

        // What a finished rewarded video reports.
        const int RewardAmount = 1;
        const string RewardName = "reward";

        static IRewardedVideoAdListener rewardedListener;

        // Shows each ad type in adTypes. A rewarded video reports to the listener registered now,
        // on the next frame. False when adTypes names no known ad type.
        public static bool show(int adTypes)
        {
            bool shown = false;
            if ((adTypes & INTERSTITIAL) != 0)
            {
                Shown.Add(INTERSTITIAL);
                shown = true;
            }
            if ((adTypes & REWARDED_VIDEO) != 0)
            {
                Shown.Add(REWARDED_VIDEO);
                shown = true;
                IRewardedVideoAdListener listener = rewardedListener;
                if (listener != null)
                {
                    UnityEngine.Host.Later(() =>
                    {
                        listener.onRewardedVideoShown();
                        listener.onRewardedVideoFinished(RewardAmount, RewardName);
                        listener.onRewardedVideoClosed(true);
                    });
                }
            }
            return shown;
        }

        // An ad is always loaded.
        public static bool isLoaded(int adTypes)
        {
            return true;
        }

        // One listener is kept: the last one registered.
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewardedListener = listener;
        }
    }
}
