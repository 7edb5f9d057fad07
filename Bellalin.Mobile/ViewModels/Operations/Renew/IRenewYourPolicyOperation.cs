/*
 * Contract for the renewal review content: set ContainingViewModel, await Initialize with the
 * model, then bind Elements.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.ViewModels.Operations.Renew
{
    public interface IRenewYourPolicyOperation
    {
        IBaseViewModel ContainingViewModel { get; set; }

        IList<ElementViewModel> Elements { get; }

        Task Initialize(RenewYourPolicyOperationModel model);
    }
}
