/*
 * Contract for the submit step, whose content is one flat element list and whose Initialize takes
 * the step's model.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface ISinglePaymentInAppSubmitOperation
    {
        IList<ElementViewModel> Elements { get; }

        Task Initialize(SinglePaymentInAppSubmitOperationModel model);
    }
}
