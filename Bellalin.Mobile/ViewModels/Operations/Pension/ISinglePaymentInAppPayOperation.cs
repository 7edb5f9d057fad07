/*
 * Exposes the pay step of an in-app single payment as one bindable element per property. Its parts
 * are a header with thank-you text, two illustrated steps, five title-value rows carrying the
 * payment details, a disclaimer and two buttons. Initialize takes the model the step is set up
 * from.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface ISinglePaymentInAppPayOperation
    {
        ElementImageViewModel HeaderImageViewModel { get; }

        ElementTextViewModel HeaderViewModel { get; }

        ElementTextViewModel ThankYouMessageViewModel { get; }

        ElementTextViewModel SubHeaderViewModel { get; }

        ElementTextWithLeadingImageViewModel StepOneViewModel { get; }

        ElementTextWithLeadingImageViewModel StepTwoViewModel { get; }

        /// <summary>
        /// Of the six dividers, the four inner ones match the gaps between the five title-value
        /// rows, and the top and bottom ones sit around them.
        /// </summary>
        ElementDividerViewModel TopDividerViewModel { get; }

        /// <summary>
        /// Each payment row pairs a title and a value with an action of its own.
        /// </summary>
        ElementTitleValueWithActionViewModel PaymentAmountViewModel { get; }

        ElementDividerViewModel InnerDividerOneViewModel { get; }

        ElementTitleValueWithActionViewModel AccountNameViewModel { get; }

        ElementDividerViewModel InnerDividerTwoViewModel { get; }

        ElementTitleValueWithActionViewModel PaymentReferenceViewModel { get; }

        ElementDividerViewModel InnerDividerThreeViewModel { get; }

        ElementTitleValueWithActionViewModel AccountNumberViewModel { get; }

        ElementDividerViewModel InnerDividerFourViewModel { get; }

        ElementTitleValueWithActionViewModel SortCodeViewModel { get; }

        ElementDividerViewModel BottomDividerViewModel { get; }

        ElementTextViewModel DisclaimerViewModel { get; }

        ElementActionViewModel DoneButtonViewModel { get; }

        ElementActionViewModel NeedHelpButtonViewModel { get; }

        Task Initialize(SinglePaymentInAppPayOperationModel model);
    }
}
