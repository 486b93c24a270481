/*
 * Source of the current date and time, which IAPManager uses for offer expiry.
 */
using System;

namespace Brarorix.Concept.Global.TimeManager
{
    public interface ITimeManager
    {
        DateTime GetCurrentDateTime();
    }
}
