/*
 * The kinds of goods; an item's preference key is "Goods." plus its name. None is 0, the default,
 * and marks an empty consumable slot.
 */
namespace Brarorix.Concept.Global.Goods
{
    public enum GoodsType
    {
        None,
        Money,
        Crystalls,
        HealthPacks,
        BronzeCrate,
        SilverCrate,
        GoldCrate,
        EquipedConsumables,
        BoughtUpgrades,
        EquipedWeapons,
        BoughtWeapons,
        AmmoBag,
        Grenades,
        SmallBattery,
        BigBattery,
        Adrenalin,
        QuadDamage
    }
}
