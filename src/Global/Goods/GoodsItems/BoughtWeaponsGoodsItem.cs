/*
 * Holds the ids of the bought weapons, saved as comma-separated ids, and maps them to WeaponConfig
 * objects. With nothing saved, the list holds only GoodsManager.DefaultFirstBuyedWeaponID.
 */
using System.Collections.Generic;
using System.Linq;
using Brarorix.Concept.Global.Weapons;

namespace Brarorix.Concept.Global.Goods.GoodsItems
{
    /// <summary>
    /// The ids of the bought weapons, starting with the first weapon.
    /// </summary>
    public class BoughtWeaponsGoodsItem : GoodsItemBase<List<int>>
    {
        public BoughtWeaponsGoodsItem() : base(GoodsType.BoughtWeapons)
        {
        }

        public List<WeaponConfig> GetWeaponConfigs()
        {
            // Configs come in the order the ids were added.
            return value.Select(WeaponConfig.GetWeaponConfig).ToList();
        }

        /// <summary>
        /// Null when the weapon is not bought.
        /// </summary>
        public WeaponConfig GetWeaponConfig(int weaponID)
        {
            return value.Contains(weaponID) ? WeaponConfig.GetWeaponConfig(weaponID) : null;
        }

        public void AddWeapon(int weaponID)
        {
            // A weapon already bought is not added again, but the list is saved either way.
            if (!value.Contains(weaponID))
                value.Add(weaponID);
            SaveGoodsItem();
        }

        protected override List<int> GetDefaultValue()
        {
            return new List<int> { GoodsManager.DefaultFirstBuyedWeaponID };
        }

        protected override List<int> Parse(string saved)
        {
            // ParseInts skips empty entries, so an empty saved string gives an empty list, not the
            // default weapon.
            return ParseInts(saved).ToList();
        }

        protected override string Format(List<int> itemValue)
        {
            return string.Join(",", itemValue);
        }
    }
}
