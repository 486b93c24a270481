/*
 * Base for UI controllers: a view's opening calls OnOpen, which sets IsOpened, a flag that only
 * this class can set.
 */
using UnityEngine;

namespace Brarorix.Concept.Common.BaseUIClasses
{
    public abstract class BaseUIController : MonoBehaviour, IUIController
    {
        public bool IsOpened { get; private set; }

        public virtual void OnOpen()
        {
            IsOpened = true;
        }
    }
}
