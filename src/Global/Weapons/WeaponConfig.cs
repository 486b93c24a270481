using System.Linq;

namespace Brarorix.Concept.Global.Weapons
{
    public class WeaponConfig
    {
        /// <summary>
        /// The weapons the menu names: 3 is the first weapon, 6 the M4, 7 the MATEBA, 9 the AK47.
        /// </summary>
        private static readonly WeaponConfig[] Weapons =
        {
            new WeaponConfig(3), new WeaponConfig(6), new WeaponConfig(7), new WeaponConfig(9)
        };

        public readonly int WeaponID;

        private WeaponConfig(int weaponID)
        {
            WeaponID = weaponID;
        }

        /// <summary>
        /// Null for an id that is no weapon, such as an empty slot.
        /// </summary>
        public static WeaponConfig GetWeaponConfig(int weaponID)
        {
            return Weapons.FirstOrDefault(weapon => weapon.WeaponID == weaponID);
        }
    }
}
