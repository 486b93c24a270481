/*
 * Gives the shop products of a tab, and gets or sets the time of the last ad.
 */
using System;
using System.Collections.Generic;

namespace Brarorix.Concept.Global.IAPManager
{
    public interface IIAPManager
    {
        IEnumerable<IAPInfo> GetInAppsOfType(IAPViewTab tab);

        DateTime GetLastAdsTime();

        void SetLastAdsTime(DateTime time);
    }
}
