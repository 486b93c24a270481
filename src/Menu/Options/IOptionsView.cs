/*
 * Lets other code open the options screen.
 */
namespace Brarorix.Concept.Menu.Options
{
    public interface IOptionsView
    {
        void Open();
    }
}
