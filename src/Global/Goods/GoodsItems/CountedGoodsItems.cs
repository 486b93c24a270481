/*
 * Declares the countable goods, each binding a GoodsType to its cap: money and crystals go up to
 * 99999999 and every other count up to 99. All their behavior comes from CountedGoodsItem.
 */
namespace Brarorix.Concept.Global.Goods.GoodsItems
{
    public class MoneyGoodsItem : CountedGoodsItem
    {
        /// <summary>
        /// Adding money past the cap leaves exactly 99999999.
        /// </summary>
        public MoneyGoodsItem() : base(GoodsType.Money, 99999999) { }
    }

    public class CrystallsGoodsItem : CountedGoodsItem
    {
        public CrystallsGoodsItem() : base(GoodsType.Crystalls, 99999999) { }
    }

    public class HealthPacksGoodsItem : CountedGoodsItem
    {
        /// <summary>
        /// Health packs cap at 99, as do the crates, ammo bags, grenades, batteries, adrenalins and
        /// quad damage below.
        /// </summary>
        public HealthPacksGoodsItem() : base(GoodsType.HealthPacks, 99) { }
    }

    public class BronzeCratesGoodsItem : CountedGoodsItem
    {
        public BronzeCratesGoodsItem() : base(GoodsType.BronzeCrate, 99) { }
    }

    public class SilverCratesGoodsItem : CountedGoodsItem
    {
        public SilverCratesGoodsItem() : base(GoodsType.SilverCrate, 99) { }
    }

    public class GoldCratesGoodsItem : CountedGoodsItem
    {
        public GoldCratesGoodsItem() : base(GoodsType.GoldCrate, 99) { }
    }

    public class AmmoBagGoodsItem : CountedGoodsItem
    {
        public AmmoBagGoodsItem() : base(GoodsType.AmmoBag, 99) { }
    }

    public class GrenadesGoodsItem : CountedGoodsItem
    {
        public GrenadesGoodsItem() : base(GoodsType.Grenades, 99) { }
    }

    public class SmallBatteriesGoodsItem : CountedGoodsItem
    {
        public SmallBatteriesGoodsItem() : base(GoodsType.SmallBattery, 99) { }
    }

    public class BigBatteriesGoodsItem : CountedGoodsItem
    {
        public BigBatteriesGoodsItem() : base(GoodsType.BigBattery, 99) { }
    }

    public class AdrenalinsGoodsItem : CountedGoodsItem
    {
        public AdrenalinsGoodsItem() : base(GoodsType.Adrenalin, 99) { }
    }

    public class QuadDamageGoodsItem : CountedGoodsItem
    {
        public QuadDamageGoodsItem() : base(GoodsType.QuadDamage, 99) { }
    }
}
