/*
 * Opens the reward screen with one int per goods type.
 */
using System.Collections.Generic;
using Brarorix.Concept.Global.Goods;

namespace Brarorix.Concept.Menu.Reward
{
    public interface IRewardView
    {
        void OpenWithRewards(Dictionary<GoodsType, int> rewards);
    }
}
