using System;

namespace Brarorix.Concept.Global.IAPManager
{
    public class IAPInfo
    {
        public string Id;
        public int Weight;
        /// <summary>
        /// DateTime.MaxValue for an offer that does not expire.
        /// </summary>
        public DateTime ExpireTime = DateTime.MaxValue;
        public bool IsRecommended;
        public string SpecialOfferText;
    }
}
