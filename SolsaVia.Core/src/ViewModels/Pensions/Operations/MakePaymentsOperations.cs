/*
 * Builds the content of the payment screen's tabs, one class per way a pension is paid into, and
 * each returns a single section keyed 0 through the shared Section helper. Three classes are fixed
 * headings and body text. SinglePaymentMyMoneyOperation repeats the in-app body before its own
 * paragraph. SinglePaymentUnisureOperation and SinglePaymentInAppOperation take a model whose
 * commands their link row runs. The Unisure class also needs a popup presenter, passed to its
 * constructor, to show an alert once its command finishes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using static SolsaVia.Core.ViewModels.Pensions.Operations.PensionElements;
using CorePensionStrings = SolsaVia.Core.StringResources.PensionStrings;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The regular payments tab of the payments overview (registered as
    /// "MakePaymentsRegularPaymentOperation"): regular payments are changed online.
    /// </summary>
    public class MakePaymentsRegularPaymentOperation : IElementSectionViewModelOperation
    {
        public const string RegistrationName = "MakePaymentsRegularPaymentOperation";

        /// <summary>
        /// A new list and new elements are built on every call, so nothing is shared between
        /// builds. The heading comes from the core pension strings, while the other tabs take their
        /// text from PensionPaymentStrings.
        /// </summary>
        public IList<ElementSectionViewModel> CreateElementSections() =>
            new List<ElementSectionViewModel>
            {
                Section(0, new ElementViewModel[]
                {
                    new ElementTextViewModel(CorePensionStrings.MakePaymentsRegularPaymentsTitle, ElementTextStyle.Heading1),
                    new ElementTextViewModel(CorePensionStrings.MakePaymentsRegularPaymentsParagraph1, ElementTextStyle.Body)
                })
            };
    }

    /// <summary>
    /// The one-off payment tab of a pension paid into online (registered as
    /// "SinglePaymentOnlineOperation").
    /// </summary>
    public class SinglePaymentOnlineOperation : IElementSectionViewModelOperation
    {
        public const string RegistrationName = "SinglePaymentOnlineOperation";

        /// <summary>
        /// Same shape as the regular payments tab: a Heading1 and then one Body paragraph, with no
        /// action rows.
        /// </summary>
        public IList<ElementSectionViewModel> CreateElementSections() =>
            new List<ElementSectionViewModel>
            {
                Section(0, new ElementViewModel[]
                {
                    new ElementTextViewModel(PensionPaymentStrings.SinglePaymentHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(PensionPaymentStrings.SinglePaymentOnlineBody, ElementTextStyle.Body)
                })
            };
    }

    /// <summary>
    /// The one-off payment tab of a MyMoney pension, paid into in the app (registered as
    /// "SinglePaymentMyMoneyOperation").
    /// </summary>
    public class SinglePaymentMyMoneyOperation : IElementSectionViewModelOperation
    {
        public const string RegistrationName = "SinglePaymentMyMoneyOperation";

        /// <summary>
        /// The in-app body comes before the extra paragraph, so the text shared with
        /// SinglePaymentInAppOperation leads and this tab's own detail follows it.
        /// </summary>
        public IList<ElementSectionViewModel> CreateElementSections() =>
            new List<ElementSectionViewModel>
            {
                Section(0, new ElementViewModel[]
                {
                    new ElementTextViewModel(PensionPaymentStrings.SinglePaymentHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(PensionPaymentStrings.SinglePaymentInAppBody, ElementTextStyle.Body),
                    new ElementTextViewModel(PensionPaymentStrings.SinglePaymentMyMoneyBody, ElementTextStyle.Body)
                })
            };
    }

    /// <summary>
    /// The one-off payment tab of a Unisure pension paid by card or bank transfer in the app
    /// (registered as "SinglePaymentUnisureOperation"); its link tells which payments are not
    /// accepted.
    /// </summary>
    public class SinglePaymentUnisureOperation : IElementSectionViewModelOperation<SinglePaymentUnisureOperationModel>
    {
        public const string RegistrationName = "SinglePaymentUnisureOperation";

        /// <summary>
        /// Shows the payment-types alert and is read only inside the action lambda built by
        /// CreateElementSections.
        /// </summary>
        private readonly ISimplePopupPresenter _popupPresenter;

        public SinglePaymentUnisureOperation(ISimplePopupPresenter popupPresenter)
        {
            _popupPresenter = popupPresenter;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(SinglePaymentUnisureOperationModel model) =>
            new List<ElementSectionViewModel>
            {
                Section(0, new ElementViewModel[]
                {
                    new ElementTextViewModel(PensionPaymentStrings.SinglePaymentHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(PensionPaymentStrings.SinglePaymentUnisureBody, ElementTextStyle.Body),
                    Action(PensionPaymentStrings.PaymentTypesNotAccepted, async () =>
                    {
                        // The model's command is awaited first, so the alert appears only after
                        // that command completes; if the command throws, no alert is shown. Action
                        // wraps this lambda in a command created with
                        // ExecuteIfNotAlreadyExecuting.
                        await model.PaymentTypesNotAcceptedCommand.ExecuteAsync();
                        // The alert has a single neutral action that pairs the Ok text with the
                        // model's confirmation command. Title and message both come from the
                        // payment strings.
                        _popupPresenter.ShowAlert(new AlertViewModel
                        {
                            Title = PensionPaymentStrings.PaymentTypesNotAccepted,
                            Message = PensionPaymentStrings.PaymentTypesNotAcceptedMessage,
                            NeutralAction = Tuple.Create(PensionPaymentStrings.Ok, model.PaymentTypesNotAcceptedAlertConfirmationCommand)
                        });
                    })
                })
            };
    }

    /// <summary>
    /// The one-off payment tab of a pension paid into in the app by bank transfer (registered as
    /// "SinglePaymentInAppOperation"); its link opens guidance about pensions and retirement.
    /// </summary>
    public class SinglePaymentInAppOperation : IElementSectionViewModelOperation<SinglePaymentInAppOperationModel>
    {
        public const string RegistrationName = "SinglePaymentInAppOperation";

        public IBaseViewModel ContainingViewModel { get; set; }

        /// <summary>
        /// The lambda returns the task from ExecuteAsync directly, so the command made by Action
        /// waits on the model's command rather than on a wrapper.
        /// </summary>
        public IList<ElementSectionViewModel> CreateElementSections(SinglePaymentInAppOperationModel model) =>
            new List<ElementSectionViewModel>
            {
                Section(0, new ElementViewModel[]
                {
                    new ElementTextViewModel(PensionPaymentStrings.SinglePaymentHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(PensionPaymentStrings.SinglePaymentInAppBody, ElementTextStyle.Body),
                    Action(PensionPaymentStrings.YourPensionAndRetirement, () => model.YourPensionAndRetirementCommand.ExecuteAsync())
                })
            };
    }
}
