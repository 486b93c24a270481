/*
 * Lets other code open the loadout screen.
 */
namespace Brarorix.Concept.Menu.Loadout
{
    public interface ILoadoutView
    {
        void Open();
    }
}
