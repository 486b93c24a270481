/*
 * Keeps the player's goods (currencies, crates, consumables, owned and equipped weapons, upgrades
 * and equipped consumable slots) as one item object per GoodsType, held in a dictionary.
 * PostResolved fills that dictionary through GoodsCastHelper and initialises each item with the
 * injection context, so it must run before any other member is used. Every read or write finds its
 * item through GetGoodsItemByType. Value writes save the item, raise that item's event through the
 * shared eventController and then try to auto-equip the consumable. Weapon, upgrade and slot
 * methods cast the item to its concrete class and raise its event after changing it.
 */
using System;
using System.Collections.Generic;
using Brarorix.Concept.Global.Goods.GoodsItems;
using Brarorix.Concept.Global.Items;
using Brarorix.Concept.Global.LoadScene;
using Brarorix.Concept.Global.Preference;
using Brarorix.Concept.Global.Weapons;
using Brarorix.Injectro.Core;
using Brarorix.Concept.Common;
using UnityEngine;

namespace Brarorix.Concept.Global.Goods
{
    [Singleton]
    [PostResolveDependency(typeof(IPreferenceManager))]
    public class GoodsManager : MonoBehaviour, IGoodsManager
    {
        public const int DefaultFirstBuyedWeaponID = 3;


        [Inject]
        private ILoadSceneManager loadSceneManager;

        [Inject]
        private InjectroContext context;

        [Inject]
        private IItemManager itemManager;

        /// <summary>
        /// Null until PostResolved runs, so any write or listener call before then throws a
        /// NullReferenceException.
        /// </summary>
        private EventController<GoodsEventBase> eventController;


        /// <summary>
        /// Holds one entry per GoodsType except None. Because PostResolved fills it with Add, a
        /// second call to PostResolved throws ArgumentException on the first duplicate key.
        /// </summary>
        private readonly Dictionary<GoodsType, IGoodsBase> goods = new Dictionary<GoodsType, IGoodsBase>();

        /// <summary>
        /// The typed properties are thin wrappers: each setter goes through SetGoodsValue, so
        /// assigning Money saves it, raises its event and runs the auto-equip check. AmmoBags maps
        /// to GoodsType.AmmoBag.
        /// </summary>
        public int Money
        {
            get { return GetGoodsValue<int>(GoodsType.Money); }
            set { SetGoodsValue(GoodsType.Money, value); }
        }

        public int Crystalls
        {
            get { return GetGoodsValue<int>(GoodsType.Crystalls); }
            set { SetGoodsValue(GoodsType.Crystalls, value); }
        }

        public int HealthPacks
        {
            get { return GetGoodsValue<int>(GoodsType.HealthPacks); }
            set { SetGoodsValue(GoodsType.HealthPacks, value); }
        }

        public int AmmoBags
        {
            get { return GetGoodsValue<int>(GoodsType.AmmoBag); }
            set { SetGoodsValue(GoodsType.AmmoBag, value); }
        }

        public int Grenades
        {
            get { return GetGoodsValue<int>(GoodsType.Grenades); }
            set { SetGoodsValue(GoodsType.Grenades, value); }
        }

        public int Adrenalin
        {
            get { return GetGoodsValue<int>(GoodsType.Adrenalin); }
            set { SetGoodsValue(GoodsType.Adrenalin, value); }
        }

        public int QuadDamage
        {
            get { return GetGoodsValue<int>(GoodsType.QuadDamage); }
            set { SetGoodsValue(GoodsType.QuadDamage, value); }
        }


        public void PostResolved()
        {
            eventController = new EventController<GoodsEventBase>(loadSceneManager, true);

            // Every GoodsType other than None needs a case in GoodsCastHelper; adding an enum
            // value without one makes this loop throw ArgumentOutOfRangeException at startup.
            foreach (GoodsType type in Enum.GetValues(typeof(GoodsType)))
                if (type != GoodsType.None)
                {
                    // Activator.CreateInstance needs a public parameterless constructor on each
                    // mapped item class.
                    var goodBase = (IGoodsBase)Activator.CreateInstance(GoodsCastHelper(type));
                    goods.Add(type, goodBase);
                }

            // Initialisation is a second pass that runs only once every item is already in the
            // dictionary.
            foreach (var goodsPair in goods) goodsPair.Value.InitGoodsItem(context);
        }

        public T GetGoodsValue<T>(GoodsType goodType)
        {
            // Throws if the type was never registered. If T differs from the item's value type,
            // the lookup returns null and this call throws a NullReferenceException.
            return GetGoodsItemByType<T>(goodType).GetItemValue();
        }

        public void SetGoodsValue<T>(GoodsType goodType, T value)
        {
            // The steps run in this order: set, save, raise the event, then auto-equip. Listeners
            // therefore see the new count before any separate EquipedConsumables event from
            // auto-equipping.
            var goodItem = GetGoodsItemByType<T>(goodType);
            goodItem.SetItemValue(value);
            goodItem.SaveGoodsItem();
            
            eventController.RaiseEvent(goodItem.GetGoodsItemEvent());
            TryAutoequipConsumable(goodType);
        }

        public void ChangeGoodsValue<T>(GoodsType goodType, T amount)
        {
            Debug.Log("====> GoodsManager.ChangeGoodsValue===这个方法是发钻石金币道具的方法==goodType=="+goodType+"===amount=="+amount);
            var goodItem = GetGoodsItemByType<T>(goodType);
            // ChangeItemValue adds the amount, unlike SetItemValue which replaces the value; the
            // result is saved and announced the same way as in SetGoodsValue.
            goodItem.ChangeItemValue(amount);
            goodItem.SaveGoodsItem();
            eventController.RaiseEvent(goodItem.GetGoodsItemEvent());
            
            TryAutoequipConsumable(goodType);
        }

        /// <summary>
        /// countOrId is an amount for every listed type except BoughtWeapons, where it is a weapon
        /// ID. For example, (Money, 100) becomes ChangeGoodsValue&lt;int&gt;(Money, 100), so each
        /// listed item must implement IGoodsItem&lt;int&gt;.
        /// </summary>
        public void GiveUniversalReward(GoodsType goodsType, int countOrId)
        {
            Debug.Log("====> GoodsManager.GiveUniversalReward===这个方法是发武器道具的方法==goodsType=="+goodsType+"===countOrId=="+countOrId);
            switch (goodsType)
            {
                case GoodsType.Money:
                case GoodsType.Crystalls:
                case GoodsType.HealthPacks:
                case GoodsType.BronzeCrate:
                case GoodsType.SilverCrate:
                case GoodsType.GoldCrate:
                    ChangeGoodsValue(goodsType, countOrId);
                    break;

                // Goes straight to AddBoughtWeapon, so no auto-equip check runs for weapons.
                case GoodsType.BoughtWeapons:
                    AddBoughtWeapon(countOrId);
                    break;

                case GoodsType.AmmoBag:
                case GoodsType.Grenades:
                case GoodsType.SmallBattery:
                case GoodsType.BigBattery:
                case GoodsType.Adrenalin:
                case GoodsType.QuadDamage:
                    ChangeGoodsValue(goodsType, countOrId);
                    break;

                // None, EquipedConsumables, EquipedWeapons and BoughtUpgrades land here and throw.
                default:
                    throw new Exception(string.Format("Can not allowed add reward with type: '{0}", goodsType));
            }
        }

        public T GetMaximumValue<T>(GoodsType goodType)
        {
            return GetGoodsItemByType<T>(goodType).MaxValue;
        }

        public T GetMinimumValue<T>(GoodsType goodType)
        {
            return GetGoodsItemByType<T>(goodType).MinValue;
        }

        /// <summary>
        /// Resolves the item's event object (the same one raised when that item changes) and hands
        /// it to the untyped overload. By default the subscription uses the Scene context.
        /// </summary>
        public void AddListener<T>(GoodsType goodType, Action<GoodsEventBase> action,
            EventContextType eventContextType = EventContextType.Scene)
        {
            var eventBase = GetGoodsItemByType<T>(goodType).GetGoodsItemEvent();
            AddListener(eventBase, action, eventContextType);
        }

        public void RemoveListener<T>(GoodsType goodType, Action<GoodsEventBase> action,
            EventContextType eventContextType = EventContextType.Scene)
        {
            var eventBase = GetGoodsItemByType<T>(goodType).GetGoodsItemEvent();
            RemoveListener(eventBase, action, eventContextType);
        }

        public void AddListener(GoodsEventBase baseEvent, Action<GoodsEventBase> action,
            EventContextType eventContextType = EventContextType.Scene)
        {
            eventController.AddListener(baseEvent, action, eventContextType);
        }

        public void RemoveListener(GoodsEventBase baseEvent, Action<GoodsEventBase> action,
            EventContextType eventContextType = EventContextType.Scene)
        {
            eventController.RemoveListener(baseEvent, action, eventContextType);
        }

        /// <summary>
        /// The T used for each lookup must match the item's value type: int[] for EquipedWeapons,
        /// List&lt;int&gt; for BoughtWeapons, Dictionary&lt;int, int[]&gt; for BoughtUpgrades and
        /// GoodsType[] for EquipedConsumables. A mismatch yields null, and the method call on it
        /// then fails.
        /// </summary>
        public WeaponConfig[] GetEquippedWeapons()
        {
            var equipedWeaponGoodsItem =
                (EquipedWeaponsGoodsItem)GetGoodsItemByType<int[]>(GoodsType.EquipedWeapons);
            return equipedWeaponGoodsItem.GetWeaponConfigs();
        }

        public List<WeaponConfig> GetBoughtWeapons()
        {
            var boughtWeaponsGoodsItem =
                (BoughtWeaponsGoodsItem)GetGoodsItemByType<List<int>>(GoodsType.BoughtWeapons);
            return boughtWeaponsGoodsItem.GetWeaponConfigs();
        }

        public WeaponConfig GetBoughtWeaponConfig(int WeaponID)
        {
            var boughtWeaponsGoodsItem =
                (BoughtWeaponsGoodsItem)GetGoodsItemByType<List<int>>(GoodsType.BoughtWeapons);
            return boughtWeaponsGoodsItem.GetWeaponConfig(WeaponID);
        }

        /// <summary>
        /// Raises the BoughtWeapons event after the item adds the ID.
        /// </summary>
        public void AddBoughtWeapon(int weaponID)
        {
            var boughtWeaponsGoodsItem =
                (BoughtWeaponsGoodsItem)GetGoodsItemByType<List<int>>(GoodsType.BoughtWeapons);
            boughtWeaponsGoodsItem.AddWeapon(weaponID);
            eventController.RaiseEvent(boughtWeaponsGoodsItem.GetGoodsItemEvent());
        }

        /// <summary>
        /// All upgrade methods share the BoughtUpgrades item, and each mutating one raises that
        /// item's event afterwards.
        /// </summary>
        public int[] GetWeaponUpgradesLevels(int weaponID)
        {
            var boughtUpgrades =
                (BoughtUpgradesGoodsItem)GetGoodsItemByType<Dictionary<int, int[]>>(GoodsType.BoughtUpgrades);
            return boughtUpgrades.GetWeaponUpgrades(weaponID);
        }

        public void ChangeWeaponUpgrades(int weaponID, int[] upgradesLevels)
        {
            var boughtUpgrades =
                (BoughtUpgradesGoodsItem)GetGoodsItemByType<Dictionary<int, int[]>>(GoodsType.BoughtUpgrades);
            boughtUpgrades.ChangeWeaponUpgrades(weaponID, upgradesLevels);
            eventController.RaiseEvent(boughtUpgrades.GetGoodsItemEvent());
        }

        /// <summary>
        /// Tracks upgrades that are in progress separately from the per-weapon levels returned by
        /// GetWeaponUpgradesLevels.
        /// </summary>
        public void AddUpgradeToProgressList(UpgradeProgressInfo progressInfo)
        {
            var boughtUpgrades =
                (BoughtUpgradesGoodsItem)GetGoodsItemByType<Dictionary<int, int[]>>(GoodsType.BoughtUpgrades);
            boughtUpgrades.AddUpgradeToProgressList(progressInfo);
            eventController.RaiseEvent(boughtUpgrades.GetGoodsItemEvent());
        }

        public HashSet<UpgradeProgressInfo> GetUpgradesInProgress()
        {
            var boughtUpgrades =
                (BoughtUpgradesGoodsItem)GetGoodsItemByType<Dictionary<int, int[]>>(GoodsType.BoughtUpgrades);
            return boughtUpgrades.GetUpgradesInProgress();
        }

        public void RemoveUpgradeFromProgressList(UpgradeProgressInfo progressInfo)
        {
            var boughtUpgrades =
                (BoughtUpgradesGoodsItem)GetGoodsItemByType<Dictionary<int, int[]>>(GoodsType.BoughtUpgrades);
            boughtUpgrades.RemoveUpgradeFromProgressList(progressInfo);
            eventController.RaiseEvent(boughtUpgrades.GetGoodsItemEvent());
        }

        /// <summary>
        /// slotIndex selects the equipped slot that receives weaponId; the whole EquipedWeapons
        /// event is raised afterwards.
        /// </summary>
        public void ChangeEquipedWeapons(int weaponId, int slotIndex)
        {
            var equipedWeaponGoodsItem =
                (EquipedWeaponsGoodsItem)GetGoodsItemByType<int[]>(GoodsType.EquipedWeapons);

            equipedWeaponGoodsItem.ChangeWeapon(weaponId, slotIndex);
            eventController.RaiseEvent(equipedWeaponGoodsItem.GetGoodsItemEvent());
        }

        public ItemConfig[] GetEquipedConsumables()
        {
            var equipedConsumables =
                (EquipedUsableGoodsItem)GetGoodsItemByType<GoodsType[]>(GoodsType.EquipedConsumables);
            return equipedConsumables.GetConfigs();
        }

        /// <summary>
        /// Also called by TryAutoequipConsumable, so auto-equipping raises the EquipedConsumables
        /// event too.
        /// </summary>
        public void ChangeEquipedConsumable(GoodsType consumableType, int slotIndex)
        {
            var equipedConsumables =
                (EquipedUsableGoodsItem)GetGoodsItemByType<GoodsType[]>(GoodsType.EquipedConsumables);
            equipedConsumables.ChangeConsumable(consumableType, slotIndex);
            eventController.RaiseEvent(equipedConsumables.GetGoodsItemEvent());
        }

        /// <summary>
        /// For int counts this is value equality, so 5 against a max of 5 gives true. For array or
        /// collection T, Equals is reference equality unless the type overrides it.
        /// </summary>
        public bool IsReachedMaximumValue<T>(GoodsType goodType)
        {
            var goodItem = GetGoodsItemByType<T>(goodType);
            return goodItem.GetItemValue().Equals(goodItem.MaxValue);
        }

        private IGoodsItem<T> GetGoodsItemByType<T>(GoodsType goodType)
        {
            IGoodsBase goodsBase;
            // A plain Exception is thrown for a type that has no entry, such as None.
            if (!goods.TryGetValue(goodType, out goodsBase))
                throw new Exception(string.Format("Can't found IGoodsItem instance for type: {0}.",
                    goodType));
            // The as cast gives null instead of throwing when T does not match the stored item.
            return goodsBase as IGoodsItem<T>;
        }

        private void TryAutoequipConsumable(GoodsType goodType)
        {
            // This runs after every set or change, including Money, so GetItemConfig must return a
            // config for each such type; a null config throws here. Non-in-game items and counts
            // of zero or below leave the slots untouched.
            if (itemManager.GetItemConfig(goodType).ItemUsageType != ItemUsageType.UseInGame
                || GetGoodsValue<int>(goodType) <= 0)
                return;

            var equipedConsumables = GetEquipedConsumables();

            // -1 means no free slot has been seen yet.
            var emptySlotIndex = -1;
            var alreadyInSlot = false;

            // The loop stops at the first slot already holding this type and records the first
            // null slot before it. For slots [Grenades, null, null] and Adrenalin, emptySlotIndex
            // becomes 1 and Adrenalin is equipped there. For [null, Adrenalin], index 0 is
            // recorded but the match sets alreadyInSlot, so nothing changes.
            for (var i = 0; i < equipedConsumables.Length; i++)
            {
                if (equipedConsumables[i] != null && equipedConsumables[i].ItemType == goodType)
                {
                    alreadyInSlot = true;
                    break;
                }

                if (emptySlotIndex == -1 && equipedConsumables[i] == null) emptySlotIndex = i;
            }

            // When every slot is filled with other types, the consumable is left unequipped.
            if (emptySlotIndex != -1 && !alreadyInSlot)
                ChangeEquipedConsumable(goodType, emptySlotIndex);
        }

        /// <summary>
        /// Maps each GoodsType to the item class that PostResolved instantiates. This mapping must
        /// stay in step with the enum, because any value not listed here reaches the throw at the
        /// end.
        /// </summary>
        private Type GoodsCastHelper(GoodsType goodType)
        {
            if (goodType == GoodsType.Money)
                return typeof(MoneyGoodsItem);
            if (goodType == GoodsType.Crystalls)
                return typeof(CrystallsGoodsItem);
            if (goodType == GoodsType.HealthPacks)
                return typeof(HealthPacksGoodsItem);
            if (goodType == GoodsType.BronzeCrate)
                return typeof(BronzeCratesGoodsItem);
            if (goodType == GoodsType.SilverCrate)
                return typeof(SilverCratesGoodsItem);
            if (goodType == GoodsType.GoldCrate)
                return typeof(GoldCratesGoodsItem);

            // items
            if (goodType == GoodsType.EquipedConsumables)
                return typeof(EquipedUsableGoodsItem);

            // weapons
            if (goodType == GoodsType.BoughtUpgrades)
                return typeof(BoughtUpgradesGoodsItem);
            if (goodType == GoodsType.EquipedWeapons)
                return typeof(EquipedWeaponsGoodsItem);
            if (goodType == GoodsType.BoughtWeapons)
                return typeof(BoughtWeaponsGoodsItem);

            // consumables
            if (goodType == GoodsType.AmmoBag)
                return typeof(AmmoBagGoodsItem);
            if (goodType == GoodsType.Grenades)
                return typeof(GrenadesGoodsItem);
            if (goodType == GoodsType.SmallBattery)
                return typeof(SmallBatteriesGoodsItem);
            if (goodType == GoodsType.BigBattery)
                return typeof(BigBatteriesGoodsItem);
            if (goodType == GoodsType.Adrenalin)
                return typeof(AdrenalinsGoodsItem);
            if (goodType == GoodsType.QuadDamage)
                return typeof(QuadDamageGoodsItem);

            throw new ArgumentOutOfRangeException("goodType", goodType, null);
        }
    }
}
