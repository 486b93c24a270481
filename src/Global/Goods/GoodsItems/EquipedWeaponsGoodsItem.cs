/*
 * Holds the weapon id in each of the two weapon slots, saved as comma-separated ids, and maps
 * those ids to WeaponConfig objects.
 */
using System.Linq;
using Brarorix.Concept.Global.Weapons;

namespace Brarorix.Concept.Global.Goods.GoodsItems
{
    /// <summary>
    /// The weapon id in each weapon slot; 0 is an empty slot. The first weapon starts in slot 0.
    /// </summary>
    public class EquipedWeaponsGoodsItem : GoodsItemBase<int[]>
    {
        public const int SlotsCount = 2;

        public EquipedWeaponsGoodsItem() : base(GoodsType.EquipedWeapons)
        {
        }

        public WeaponConfig[] GetWeaponConfigs()
        {
            // Each slot's id, including 0 for an empty slot, goes to WeaponConfig.GetWeaponConfig.
            return value.Select(WeaponConfig.GetWeaponConfig).ToArray();
        }

        public void ChangeWeapon(int weaponId, int slotIndex)
        {
            value[slotIndex] = weaponId;
            SaveGoodsItem();
        }

        protected override int[] GetDefaultValue()
        {
            // With nothing saved, the slots are [DefaultFirstBuyedWeaponID, 0].
            int[] slots = new int[SlotsCount];
            slots[0] = GoodsManager.DefaultFirstBuyedWeaponID;
            return slots;
        }

        protected override int[] Parse(string saved)
        {
            // Keeps as many slots as were saved; empty entries are skipped, so "5,,0" gives [5,
            // 0].
            return ParseInts(saved);
        }

        protected override string Format(int[] itemValue)
        {
            return string.Join(",", itemValue);
        }
    }
}
