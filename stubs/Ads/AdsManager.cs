// Stand-in for the ad service: a rewarded ad is ready and finishes unless a test says otherwise.
using System;
using UnityEngine;

namespace Brarorix.Concept.Global.Ads
{
    public class AdsManager : MonoBehaviour, IAdsManager
    {
        public static bool RewardReady = true;
        public static AdsResult Result = AdsResult.Finished;

        public bool IsRewardReady()
        {
            return RewardReady;
        }

        public void RunRewardAds(Action<AdsResult> onFinished)
        {
            Debug.Log("Ads: rewarded ad shown, " + Result);
            onFinished(Result);
        }
    }
}
