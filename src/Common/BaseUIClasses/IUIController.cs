/*
 * The hook a view calls on its controller when the view opens through BaseView.Open.
 */
namespace Brarorix.Concept.Common.BaseUIClasses
{
    public interface IUIController
    {
        void OnOpen();
    }
}
