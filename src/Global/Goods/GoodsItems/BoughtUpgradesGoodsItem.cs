/*
 * Keeps two stores: the upgrade levels of each weapon, which the base saves under its key as
 * "id:levels" pairs, and a set of upgrades in progress, saved under the same key plus
 * ".InProgress". InitGoodsItem loads both. The levels are saved on ChangeWeaponUpgrades, and the
 * progress set is saved after each add or remove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarorix.Concept.Global.Weapons;
using Brarorix.Injectro.Core;

namespace Brarorix.Concept.Global.Goods.GoodsItems
{
    /// <summary>
    /// The upgrade levels of each weapon, and the upgrades in progress, saved under a key of their
    /// own.
    /// </summary>
    public class BoughtUpgradesGoodsItem : GoodsItemBase<Dictionary<int, int[]>>
    {
        private HashSet<UpgradeProgressInfo> upgradesInProgress;

        public BoughtUpgradesGoodsItem() : base(GoodsType.BoughtUpgrades)
        {
        }

        private string ProgressPreferenceKey
        {
            get { return PreferenceKey + ".InProgress"; }
        }

        public override void InitGoodsItem(InjectroContext context)
        {
            base.InitGoodsItem(context);
            // Entries are "weaponId,upgradeIndex,endTicks" joined by ";"; a missing or empty
            // string gives an empty set.
            upgradesInProgress = new HashSet<UpgradeProgressInfo>(
                preferenceManager.GetString(ProgressPreferenceKey, string.Empty)
                    .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(info => info.Split(','))
                    .Select(parts => new UpgradeProgressInfo
                    {
                        WeaponID = int.Parse(parts[0]),
                        UpgradeIndex = int.Parse(parts[1]),
                        EndTime = new DateTime(long.Parse(parts[2]))
                    }));
        }

        /// <summary>
        /// An empty array for a weapon with no upgrades bought.
        /// </summary>
        public int[] GetWeaponUpgrades(int weaponID)
        {
            int[] levels;
            // The stored array itself is returned, so changing its items changes the held value
            // without saving it.
            return value.TryGetValue(weaponID, out levels) ? levels : new int[0];
        }

        public void ChangeWeaponUpgrades(int weaponID, int[] upgradesLevels)
        {
            // Adds or replaces the weapon's entry, then saves the levels of all weapons.
            value[weaponID] = upgradesLevels;
            SaveGoodsItem();
        }

        public HashSet<UpgradeProgressInfo> GetUpgradesInProgress()
        {
            return upgradesInProgress;
        }

        public void AddUpgradeToProgressList(UpgradeProgressInfo progressInfo)
        {
            upgradesInProgress.Add(progressInfo);
            SaveProgressList();
        }

        public void RemoveUpgradeFromProgressList(UpgradeProgressInfo progressInfo)
        {
            upgradesInProgress.Remove(progressInfo);
            SaveProgressList();
        }

        private void SaveProgressList()
        {
            // Rewrites the whole set after every change, in the set's enumeration order.
            preferenceManager.SetString(ProgressPreferenceKey, string.Join(";", upgradesInProgress.Select(info =>
                string.Format("{0},{1},{2}", info.WeaponID, info.UpgradeIndex, info.EndTime.Ticks))));
        }

        protected override Dictionary<int, int[]> GetDefaultValue()
        {
            return new Dictionary<int, int[]>();
        }

        protected override Dictionary<int, int[]> Parse(string saved)
        {
            // E.g. "3:1,2;5:" gives weapon 3 with levels [1, 2] and weapon 5 with an empty array;
            // a repeated weapon id makes ToDictionary throw.
            return saved.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(weapon => weapon.Split(':'))
                .ToDictionary(parts => int.Parse(parts[0]), parts => ParseInts(parts[1]));
        }

        protected override string Format(Dictionary<int, int[]> itemValue)
        {
            // Writes the format Parse reads, so an empty dictionary saves as an empty string and
            // loads back as empty.
            return string.Join(";", itemValue.Select(pair => pair.Key + ":" + string.Join(",", pair.Value)));
        }
    }
}
