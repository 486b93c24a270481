/*
 * Holds the consumable in each of three slots, saved as comma-separated GoodsType names, and looks
 * up each slot's ItemConfig through the IItemManager taken from the context. GetConfigs needs
 * InitGoodsItem to have run first.
 */
using System;
using System.Linq;
using Brarorix.Concept.Global.Items;
using Brarorix.Injectro.Core;

namespace Brarorix.Concept.Global.Goods.GoodsItems
{
    /// <summary>
    /// The consumable in each consumable slot; None is an empty slot.
    /// </summary>
    public class EquipedUsableGoodsItem : GoodsItemBase<GoodsType[]>
    {
        public const int SlotsCount = 3;

        private IItemManager itemManager;

        public EquipedUsableGoodsItem() : base(GoodsType.EquipedConsumables)
        {
        }

        public override void InitGoodsItem(InjectroContext context)
        {
            base.InitGoodsItem(context);
            itemManager = context.Get<IItemManager>();
        }

        /// <summary>
        /// An empty slot's config is null.
        /// </summary>
        public ItemConfig[] GetConfigs()
        {
            // E.g. [HealthPacks, None, Grenades] gives the health pack config, null, then the
            // grenade config.
            return value.Select(type => type == GoodsType.None ? null : itemManager.GetItemConfig(type)).ToArray();
        }

        public void ChangeConsumable(GoodsType consumableType, int slotIndex)
        {
            // An index outside the held array throws before anything is saved.
            value[slotIndex] = consumableType;
            SaveGoodsItem();
        }

        protected override GoodsType[] GetDefaultValue()
        {
            // A new enum array holds 0, which is None, so every slot starts empty.
            return new GoodsType[SlotsCount];
        }

        protected override GoodsType[] Parse(string saved)
        {
            // Each part must name a GoodsType member; Format writes the names that Parse reads
            // back.
            return saved.Split(',').Select(type => (GoodsType)Enum.Parse(typeof(GoodsType), type)).ToArray();
        }

        protected override string Format(GoodsType[] itemValue)
        {
            return string.Join(",", itemValue);
        }
    }
}
