/*
 * Declares the contract for a motor tab, which exposes large action card view models and accepts
 * policy-number navigation data asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline.Tabs
{
    public interface IBellalinOnlineMotorTab
    {
        IList<ElementLargeActionViewModel> Cards { get; }

        Task SetPolicyNumberNavigationContext(PolicyNumberNavigationData navigationData);
    }
}
