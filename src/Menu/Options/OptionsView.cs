using Brarorix.Concept.Common.BaseUIClasses;

namespace Brarorix.Concept.Menu.Options
{
    /// <summary>
    /// The content of this screen is not part of this code; it opens and closes.
    /// </summary>
    public class OptionsView : BaseView, IOptionsView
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
