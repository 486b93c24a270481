using Brarorix.Concept.Common.BaseUIClasses;

namespace Brarorix.Concept.Menu.Loadout
{
    /// <summary>
    /// The content of this screen is not part of this code; it opens and closes.
    /// </summary>
    public class LoadoutView : BaseView, ILoadoutView
    {
        public override IUIController GetCurrentController()
        {
            return null;
        }

        public override ViewType GetViewType()
        {
            return ViewType.Content;
        }
    }
}
