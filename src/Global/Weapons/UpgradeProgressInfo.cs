using System;

namespace Brarorix.Concept.Global.Weapons
{
    /// <summary>
    /// An upgrade of a weapon that is in progress until EndTime.
    /// </summary>
    public struct UpgradeProgressInfo
    {
        public int WeaponID;
        public int UpgradeIndex;
        public DateTime EndTime;
    }
}
