/*
 * Outcome of an in-app purchase: whether it succeeded, and its rewards.
 */
using System.Collections.Generic;

namespace Brarorix.Concept.Global.IAPManager
{
    public class IAPResultEvent
    {
        public bool Success;
        public List<IAPReward> RewardList;
    }
}
