/*
 * Shop controller that handles a product click by id and each tab button.
 */
using Brarorix.Concept.Common.BaseUIClasses;

namespace Brarorix.Concept.Menu.IAP
{
    public interface IIAPUIController : IUIController
    {
        void IAPWithIdClicked(string id);

        void CreditsButtonClicked();

        void GemsButtonClicked();

        void PackagesButtonClicked();
    }
}
