/*
 * Keeps a fixed product list, built when the component is created, and the time of the last ad as
 * callers set it; neither is saved. GetInAppsOfType needs the injected time manager. It reads the
 * time once per call and returns a lazy filter over the list, so the tab and expiry tests run only
 * when the result is enumerated. They compare against the time of the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarorix.Concept.Global.TimeManager;
using Brarorix.Injectro.Core;
using UnityEngine;

namespace Brarorix.Concept.Global.IAPManager
{
    /// <summary>
    /// The shop's products: money ones on Credits, gems ones on Gems, packs on Packages. The two
    /// limited packs expire some hours after the start; expired offers are left out.
    /// </summary>
    public class IAPManager : MonoBehaviour, IIAPManager
    {
        private const string IdPrefix = "com.brarorix.concept.";
        /// <summary>
        /// Limited packs get DateTime.Now plus 12 hours when the list is built, so a component
        /// created at 10:00 drops them from 22:00 on.
        /// </summary>
        private const int LimitedOfferHours = 12;

        [Inject]
        private ITimeManager timeManager;

        private readonly List<IAPInfo> inApps = new List<IAPInfo>
        {
            new IAPInfo { Id = IdPrefix + "money2000", Weight = 1 },
            new IAPInfo { Id = IdPrefix + "money22000", Weight = 2 },
            new IAPInfo { Id = IdPrefix + "money90000_ftp", Weight = 0, IsRecommended = true },
            new IAPInfo { Id = IdPrefix + "money60000", Weight = 3 },
            new IAPInfo { Id = IdPrefix + "money420000_ftp", Weight = 4, IsRecommended = true },
            new IAPInfo { Id = IdPrefix + "money280000", Weight = 5 },
            new IAPInfo { Id = IdPrefix + "gems20", Weight = 1 },
            new IAPInfo { Id = IdPrefix + "gems220", Weight = 2 },
            new IAPInfo { Id = IdPrefix + "gems900_ftp", Weight = 0, IsRecommended = true },
            new IAPInfo { Id = IdPrefix + "gems600", Weight = 3 },
            new IAPInfo { Id = IdPrefix + "gems4200_ftp", Weight = 4, IsRecommended = true },
            new IAPInfo { Id = IdPrefix + "gems2800", Weight = 5 },
            new IAPInfo
            {
                Id = IdPrefix + "pack_t1_lr", Weight = 1, SpecialOfferText = "Limited",
                ExpireTime = DateTime.Now.AddHours(LimitedOfferHours)
            },
            new IAPInfo
            {
                Id = IdPrefix + "pack_m4_lr", Weight = 2, SpecialOfferText = "Limited",
                ExpireTime = DateTime.Now.AddHours(LimitedOfferHours)
            },
            new IAPInfo { Id = IdPrefix + "pack_t3_l11", Weight = 3 },
            new IAPInfo { Id = IdPrefix + "pack_t2_ftp", Weight = 0, IsRecommended = true },
            new IAPInfo { Id = IdPrefix + "pack_lootboxes", Weight = 4 },
            new IAPInfo { Id = IdPrefix + "pack_items", Weight = 5 }
        };

        /// <summary>
        /// MinValue until SetLastAdsTime is called, and again for each new instance.
        /// </summary>
        private DateTime lastAdsTime = DateTime.MinValue;

        public IEnumerable<IAPInfo> GetInAppsOfType(IAPViewTab tab)
        {
            DateTime now = timeManager.GetCurrentDateTime();
            // The other products keep ExpireTime at MaxValue and always pass; the strict > drops a
            // pack at the moment its expiry equals now.
            return inApps.Where(i => GetTab(i.Id) == tab && i.ExpireTime > now);
        }

        public DateTime GetLastAdsTime()
        {
            return lastAdsTime;
        }

        public void SetLastAdsTime(DateTime time)
        {
            lastAdsTime = time;
        }

        /// <summary>
        /// The tab comes from the id's prefix alone: "money" after the common prefix gives Credits,
        /// "gems" gives Gems, and any other id, with or without the common prefix, gives Packages.
        /// </summary>
        private static IAPViewTab GetTab(string id)
        {
            if (id.StartsWith(IdPrefix + "money"))
                return IAPViewTab.Credits;
            if (id.StartsWith(IdPrefix + "gems"))
                return IAPViewTab.Gems;
            return IAPViewTab.Packages;
        }
    }
}
