/*
 * Shop view contract: it opens on a tab, shows the products and the selected tab, and sets timers
 * and readiness on the product and ads items.
 */
using System;
using System.Collections.Generic;
using Brarorix.Concept.Global.IAPManager;

namespace Brarorix.Concept.Menu.IAP
{
    public interface IIAPView
    {
        void Open(IAPViewTab tab);

        void SetAdsItem(IAPViewTab tab, Action<IAPViewTab, List<IAPReward>> onClick);

        void SetIAPs(List<IAPInfo> iaps);

        void SetSelectedTab(IAPViewTab tab);

        void SetTimer(string id, TimeSpan time);

        void SetAdsReady(IAPViewTab tab, bool isReady);

        void SetAdsTimer(IAPViewTab tab, TimeSpan time);
    }
}
