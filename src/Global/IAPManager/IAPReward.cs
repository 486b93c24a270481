/*
 * One reward: a goods type with either a count or an id.
 */
using Brarorix.Concept.Global.Goods;

namespace Brarorix.Concept.Global.IAPManager
{
    public class IAPReward
    {
        public GoodsType RewardType;
        public int RewardCountOrId;
    }
}
