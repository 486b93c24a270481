/*
 * Builds the configs once per component from every value of the GoodsType enum, so a type added to
 * the enum gets a config without a change here. GetItemConfig returns the same shared object for a
 * type on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarorix.Concept.Global.Goods;
using UnityEngine;

namespace Brarorix.Concept.Global.Items
{
    /// <summary>
    /// One config per goods type; the consumables are used in game, everything else in the menu.
    /// </summary>
    public class ItemManager : MonoBehaviour, IItemManager
    {
        private static readonly GoodsType[] Consumables =
        {
            GoodsType.AmmoBag, GoodsType.Grenades, GoodsType.SmallBattery, GoodsType.BigBattery,
            GoodsType.Adrenalin, GoodsType.QuadDamage
        };

        private readonly Dictionary<GoodsType, ItemConfig> configs = Enum.GetValues(typeof(GoodsType))
            .Cast<GoodsType>()
            .ToDictionary(type => type, type => new ItemConfig
            {
                ItemType = type,
                ItemUsageType = Consumables.Contains(type) ? ItemUsageType.UseInGame : ItemUsageType.UseInMenu
            });

        public ItemConfig GetItemConfig(GoodsType goodsType)
        {
            // Every declared enum value has an entry, so only an undeclared value cast to
            // GoodsType throws KeyNotFoundException.
            return configs[goodsType];
        }
    }
}
