/*
 * Exposes the fund allocation step of an in-app single payment as one bindable element per
 * property. It also holds a list of expandable elements between the allocation summary and the
 * disclaimer. Initialize takes the step's model.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface ISinglePaymentInAppFundAllocationOperation
    {
        ElementImageViewModel HeaderImageViewModel { get; }

        ElementTextViewModel HeaderViewModel { get; }

        ElementTextViewModel AllocationPreferenceViewModel { get; }

        ElementPrioritizedTitleValueViewModel FundAllocationViewModel { get; }

        ElementTextViewModel AllocationInformationViewModel { get; }

        /// <summary>
        /// This is the only collection on the step, and the view lays out as many expandable items
        /// as it holds.
        /// </summary>
        IList<ElementExpandableViewModel> FundAllocationElements { get; }

        ElementLinksViewModel ChangeApproachViewModel { get; }

        ElementTextViewModel DisclaimerViewModel { get; }

        ElementActionViewModel NextActionViewModel { get; }

        ElementActionViewModel NeedHelpActionViewModel { get; }

        Task Initialize(SinglePaymentInAppFundAllocationOperationModel model);
    }
}
