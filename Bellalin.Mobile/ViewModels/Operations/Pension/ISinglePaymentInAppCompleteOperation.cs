/*
 * Exposes the completion screen of an in-app single payment as one bindable element per property,
 * with the header, messages, a link and the done button. A separate element list holds the payment
 * summary for its popup. Initialize takes the model the screen is set up from.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface ISinglePaymentInAppCompleteOperation
    {
        ElementImageViewModel HeaderImageViewModel { get; }

        ElementTextViewModel HeaderViewModel { get; }

        ElementTextViewModel ThankYouMessageViewModel { get; }

        ElementTextViewModel EmailConfirmationViewModel { get; }

        ElementTextViewModel PaymentTimeDisclaimerViewModel { get; }

        ElementLinksViewModel MakePaymentLinkViewModel { get; }

        ElementActionViewModel DoneActionViewModel { get; }

        // The payment summary shown in a popup from the payment details link.
        IList<ElementViewModel> PaymentDetailsElements { get; }

        Task Initialize(SinglePaymentInAppCompleteOperationModel model);
    }
}
