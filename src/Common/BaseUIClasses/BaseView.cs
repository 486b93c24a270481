using UnityEngine;

namespace Brarorix.Concept.Common.BaseUIClasses
{
    /// <summary>
    /// A screen: opening shows it and opens its controller, if it has one; closing hides it.
    /// </summary>
    public abstract class BaseView : MonoBehaviour
    {
        public virtual void Open()
        {
            gameObject.SetActive(true);
            IUIController controller = GetCurrentController();
            if (controller != null)
                controller.OnOpen();
        }

        public virtual void Close()
        {
            gameObject.SetActive(false);
        }

        public abstract IUIController GetCurrentController();

        public abstract ViewType GetViewType();
    }
}
