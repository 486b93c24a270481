/*
 * Pairs a goods type with where the item is used: the menu or the game.
 */
using Brarorix.Concept.Global.Goods;

namespace Brarorix.Concept.Global.Items
{
    public class ItemConfig
    {
        public GoodsType ItemType;
        public ItemUsageType ItemUsageType;
    }
}
