/*
 * The three shop tabs; IAPManager sorts products into them by id prefix.
 */
namespace Brarorix.Concept.Global.IAPManager
{
    public enum IAPViewTab
    {
        Credits,
        Gems,
        Packages
    }
}
