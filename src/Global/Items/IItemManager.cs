/*
 * Looks up the item config of a goods type.
 */
using Brarorix.Concept.Global.Goods;

namespace Brarorix.Concept.Global.Items
{
    public interface IItemManager
    {
        ItemConfig GetItemConfig(GoodsType goodsType);
    }
}
