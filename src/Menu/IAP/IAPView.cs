/*
 * Open(tab) opens the view, then passes the tab to the injected controller as a click on that
 * tab's button would. SetIAPs rebuilds the product items from the pool on each call, and the names
 * it gives them are what SetTimer searches by. The two ads items are fixed objects, and GetAdsItem
 * maps any tab other than Credits to the gems item.
 */
using System;
using System.Collections.Generic;
using Brarorix.Concept.Common.BaseUIClasses;
using Brarorix.Concept.Common.Pool;
using Brarorix.Concept.Global.Goods;
using Brarorix.Concept.Global.IAPManager;
using Brarorix.Injectro.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Brarorix.Concept.Menu.IAP
{
    /// <summary>
    /// Shop view: one item per product of the selected tab, named by product id, and an ads item on
    /// the Credits and Gems tabs.
    /// </summary>
    public class IAPView : BaseView, IIAPView
    {
        public Text SelectedTabText;
        public RectTransform ItemsPlace;
        public IAPItem CreditsAds;
        public IAPItem GemsAds;
        public IAPItem IAPItemPrefab;

        [Inject] private IIAPUIController controller;
        [Inject] private IPoolManager poolManager;

        private readonly List<IAPItem> items = new List<IAPItem>();

        public override IUIController GetCurrentController()
        {
            return controller;
        }

        public override ViewType GetViewType()
        {
            return ViewType.Content;
        }

        public void Open(IAPViewTab tab)
        {
            Open();
            switch (tab)
            {
                case IAPViewTab.Credits:
                    controller.CreditsButtonClicked();
                    break;
                case IAPViewTab.Gems:
                    controller.GemsButtonClicked();
                    break;
                case IAPViewTab.Packages:
                    controller.PackagesButtonClicked();
                    break;
            }
        }

        /// <summary>
        /// A watched ad gives money on the Credits tab and crystalls on the Gems tab.
        /// </summary>
        public void SetAdsItem(IAPViewTab tab, Action<IAPViewTab, List<IAPReward>> onClick)
        {
            // The reward is fixed when the item is set up: 1000 money on Credits and 5 crystalls
            // on any other tab. The one list is captured, so every click passes that same list.
            var rewards = new List<IAPReward>
            {
                tab == IAPViewTab.Credits
                    ? new IAPReward { RewardType = GoodsType.Money, RewardCountOrId = 1000 }
                    : new IAPReward { RewardType = GoodsType.Crystalls, RewardCountOrId = 5 }
            };
            // The ads item's own name is passed as its id. The id it gives back on click is
            // dropped, and the callback gets the tab and rewards instead.
            GetAdsItem(tab).SetInAppItem(GetAdsItem(tab).name, string.Empty, null, false, Color.white, null,
                id => onClick(tab, rewards));
        }

        public void SetIAPs(List<IAPInfo> iaps)
        {
            // The old items go back to the pool and are forgotten before new ones are taken, so
            // repeated calls don't pile up items.
            items.ForEach(poolManager.ReturnToPool);
            items.Clear();
            foreach (IAPInfo iap in iaps)
            {
                IAPItem item = poolManager.GetFromPool(IAPItemPrefab);
                // SetTimer finds items by this name, so with two products of the same id it
                // reaches only the first.
                item.name = iap.Id;
                item.transform.SetParent(ItemsPlace);
                item.SetInAppItem(iap.Id, string.Empty, null, iap.IsRecommended, Color.white, iap.SpecialOfferText,
                    controller.IAPWithIdClicked);
                items.Add(item);
            }
        }

        public void SetSelectedTab(IAPViewTab tab)
        {
            SelectedTabText.text = tab.ToString();
            // Only the selected tab's ads item stays active; on Packages both are hidden.
            CreditsAds.gameObject.SetActive(tab == IAPViewTab.Credits);
            GemsAds.gameObject.SetActive(tab == IAPViewTab.Gems);
        }

        public void SetTimer(string id, TimeSpan time)
        {
            // The id must belong to an item of the last SetIAPs call; otherwise Find gives null
            // and the call throws.
            items.Find(item => item.name == id).SetTimer(time);
        }

        public void SetAdsReady(IAPViewTab tab, bool isReady)
        {
            GetAdsItem(tab).SetActiveState(isReady);
        }

        public void SetAdsTimer(IAPViewTab tab, TimeSpan time)
        {
            GetAdsItem(tab).SetTimer(time);
        }

        private IAPItem GetAdsItem(IAPViewTab tab)
        {
            return tab == IAPViewTab.Credits ? CreditsAds : GemsAds;
        }
    }
}
