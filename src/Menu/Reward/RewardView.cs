using System.Collections.Generic;
using System.Linq;
using Brarorix.Concept.Common.BaseUIClasses;
using Brarorix.Concept.Global.Goods;
using UnityEngine.UI;

namespace Brarorix.Concept.Menu.Reward
{
    /// <summary>
    /// Shows a line per reward: the goods type and its count, or the weapon id for a weapon.
    /// </summary>
    public class RewardView : BaseView, IRewardView
    {
        public Text RewardsText;

        public override IUIController GetCurrentController()
        {
            return null;
        }

        public override ViewType GetViewType()
        {
            return ViewType.Content;
        }

        public void OpenWithRewards(Dictionary<GoodsType, int> rewards)
        {
            RewardsText.text = string.Join("\n", rewards.Select(reward => string.Format("{0} {1}", reward.Key, reward.Value)));
            Open();
        }
    }
}
