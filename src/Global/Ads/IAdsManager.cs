/*
 * Reward ads: whether one is ready, and running one with a callback that receives its AdsResult.
 */
using System;

namespace Brarorix.Concept.Global.Ads
{
    public interface IAdsManager
    {
        bool IsRewardReady();

        void RunRewardAds(Action<AdsResult> onFinished);
    }
}
