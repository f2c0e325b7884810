// Stand-in for the ad network's SDK: no ad server is reached. A requested reward ad loads at once,
// and showing it reports that the reward was earned, once per ad.
using System;

namespace AdNetwork
{
    public class RewardAd
    {
        bool shown;
        public void Show(Action onRewarded)
        {
            if (shown) return;
            shown = true;
            onRewarded();
        }
    }

    public static class AdClient
    {
        public static void LoadRewardAd(Action<RewardAd> onLoaded) => onLoaded(new RewardAd());
    }
}
