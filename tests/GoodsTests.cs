/*
 * Checks the goods manager that each scene context hands out: counts that are set, changed, kept
 * within a range and announced to listeners registered per goods type, and rewards that add
 * counts, weapons or consumables. It also covers weapon, upgrade and consumable slot state. Every
 * test starts from the fresh state that SceneTest builds, where weapon 3 is owned and sits in
 * equipped slot 0. Several tests build a second Scene to show that a later manager reads back what
 * an earlier one wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarorix.Concept.Example;
using Brarorix.Concept.Global.Goods;
using Brarorix.Concept.Global.Weapons;
using Xunit;

namespace Brarorix.Concept.Tests
{
    public class GoodsTests : SceneTest
    {
        [Fact]
        public void CountsAreSetChangedAndRaisedToTheirItemsListeners()
        {
            var heard = new List<int>();
            // The cast works because the listener is registered with the int overload, so each
            // event it gets carries an int value.
            Action<GoodsEventBase> listener = e => heard.Add(((GoodsEvent<int>)e).Value);
            goods.AddListener<int>(GoodsType.Money, listener);

            goods.Money = 500;
            goods.ChangeGoodsValue(GoodsType.Money, 250);
            goods.Crystalls = 7;
            goods.RemoveListener<int>(GoodsType.Money, listener);
            goods.Money = 1;

            // 500 comes from the set and 750 from adding 250 to it. The Crystalls change has no
            // listener here, and the last Money change comes after the listener was removed, so
            // neither is heard.
            Assert.Equal(new[] { 500, 750 }, heard);
            Assert.Equal(7, goods.GetGoodsValue<int>(GoodsType.Crystalls));
            Assert.Equal(1, goods.Money);
        }

        [Fact]
        public void CountsStayInTheirRangeAndAreReadBackBySecondManager()
        {
            // A drop of 5 from the fresh count is expected to stop at the minimum instead of going
            // below it.
            goods.ChangeGoodsValue(GoodsType.HealthPacks, -5);
            Assert.Equal(goods.GetMinimumValue<int>(GoodsType.HealthPacks), goods.HealthPacks);

            // Setting 10 over the maximum is expected to be capped, which makes the maximum count
            // as reached.
            goods.HealthPacks = goods.GetMaximumValue<int>(GoodsType.HealthPacks) + 10;
            Assert.True(goods.IsReachedMaximumValue<int>(GoodsType.HealthPacks));

            goods.Money = 1234;
            // The new Scene runs over the same preferences, so its manager must see the count the
            // first manager wrote.
            Assert.Equal(1234, new Scene().Context.Get<IGoodsManager>().Money);
        }

        [Fact]
        public void RewardsAddCountsAndWeaponsAndRefuseTheRest()
        {
            // Money rewards add up, 2000 + 500 = 2500, and a BoughtWeapons reward treats its count
            // as a weapon ID to append after the owned weapon 3.
            goods.GiveUniversalReward(GoodsType.Money, 2000);
            goods.GiveUniversalReward(GoodsType.Money, 500);
            goods.GiveUniversalReward(GoodsType.GoldCrate, 2);
            goods.GiveUniversalReward(GoodsType.BoughtWeapons, 9);

            Assert.Equal(2500, goods.Money);
            Assert.Equal(2, goods.GetGoodsValue<int>(GoodsType.GoldCrate));
            Assert.Equal(new[] { 3, 9 }, goods.GetBoughtWeapons().Select(w => w.WeaponID));
            // Assert.Throws matches the exact Exception type, so each of these types must be
            // refused with a plain Exception.
            foreach (GoodsType refused in new[] { GoodsType.None, GoodsType.EquipedWeapons,
                         GoodsType.EquipedConsumables, GoodsType.BoughtUpgrades })
                Assert.Throws<Exception>(() => goods.GiveUniversalReward(refused, 1));
        }

        [Fact]
        public void WeaponsAreBoughtAndEquippedAndKept()
        {
            Assert.Equal(new[] { 3 }, goods.GetBoughtWeapons().Select(w => w.WeaponID));
            Assert.Null(goods.GetBoughtWeaponConfig(6));
            // Equipped slot 1 starts empty, which is why buying and equipping weapon 6 there gives
            // the order 3, 6.
            Assert.Null(goods.GetEquippedWeapons()[1]);

            goods.AddBoughtWeapon(6);
            goods.ChangeEquipedWeapons(6, 1);

            IGoodsManager reloaded = new Scene().Context.Get<IGoodsManager>();
            Assert.Equal(6, reloaded.GetBoughtWeaponConfig(6).WeaponID);
            Assert.Equal(new[] { 3, 6 }, reloaded.GetEquippedWeapons().Select(w => w.WeaponID));
        }

        [Fact]
        public void UpgradeLevelsAndUpgradesInProgressAreKept()
        {
            var first = new UpgradeProgressInfo { WeaponID = 6, UpgradeIndex = 1, EndTime = new DateTime(2027, 1, 2) };
            var second = new UpgradeProgressInfo { WeaponID = 9, UpgradeIndex = 0, EndTime = new DateTime(2027, 1, 3) };
            // Each entry is the level of one upgrade of weapon 6. Weapon 9 gets no entry, so its
            // list must come back empty.
            goods.ChangeWeaponUpgrades(6, new[] { 2, 1, 0 });
            goods.AddUpgradeToProgressList(first);
            goods.AddUpgradeToProgressList(second);

            IGoodsManager reloaded = new Scene().Context.Get<IGoodsManager>();
            // The removal is made on a different manager than the one that added the entry, so
            // both the adds and the removal must be stored.
            reloaded.RemoveUpgradeFromProgressList(first);

            Assert.Equal(new[] { 2, 1, 0 }, reloaded.GetWeaponUpgradesLevels(6));
            Assert.Empty(reloaded.GetWeaponUpgradesLevels(9));
            // The expected entry is the object built here, while the actual one comes from yet
            // another manager, so the match is by value.
            Assert.Equal(new[] { second }, new Scene().Context.Get<IGoodsManager>().GetUpgradesInProgress());
        }

        [Fact]
        public void ConsumablesGoIntoTheLeftmostFreeSlotOnce()
        {
            goods.ChangeEquipedConsumable(GoodsType.Adrenalin, 0);
            // The second Grenades reward must not take another slot. The HealthPacks and Money
            // rewards take none either, so the third slot stays empty.
            goods.GiveUniversalReward(GoodsType.Grenades, 3);
            goods.GiveUniversalReward(GoodsType.Grenades, 1);
            goods.GiveUniversalReward(GoodsType.HealthPacks, 1);
            goods.GiveUniversalReward(GoodsType.Money, 1);

            Assert.Equal(new[] { GoodsType.Adrenalin, GoodsType.Grenades, GoodsType.None }, Slots());

            goods.GiveUniversalReward(GoodsType.AmmoBag, 1);
            // AmmoBag fills the last free slot, leaving QuadDamage no slot, so the three slots
            // stay as they are.
            goods.GiveUniversalReward(GoodsType.QuadDamage, 1);
            Assert.Equal(new[] { GoodsType.Adrenalin, GoodsType.Grenades, GoodsType.AmmoBag }, Slots());
        }

        private GoodsType[] Slots()
        {
            // Empty slots come back as null and are shown as GoodsType.None so the whole slot row
            // can be compared.
            return goods.GetEquipedConsumables().Select(c => c == null ? GoodsType.None : c.ItemType).ToArray();
        }
    }
}
