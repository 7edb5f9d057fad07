/*
 * Runs the first step of turning off multi-factor authentication. CreateElements hands a popup
 * presenter and a disable command to a resolved operation that builds the page. When that command
 * fires with a phone number and a remaining quiet-window string, the handler turns them into
 * verification navigation data and opens MfaDeactivationVerifyViewModel. Close reports analytics
 * and leaves for the MFA settings page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Resources.Authentication;
using SolsaVia.Core.ViewModels.Settings;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class MfaDeactivationViewModel : BaseSolsaViaElementBasedViewModel
    {
        public override string Title => MfaStringResources.MfaDeactivationTitle;

        private readonly ILazyResolver<IElementSectionViewModelOperation<MfaDeactivationOperationModel>> _mfaDeactivationOperationResolver;
        private readonly IAnalyticsTracker _analyticsTracker;

        public MfaDeactivationViewModel(
            ILazyResolver<IElementSectionViewModelOperation<MfaDeactivationOperationModel>> mfaDeactivationOperationResolver,
            IAnalyticsTracker analyticsTracker ) : base()
        {
            _mfaDeactivationOperationResolver = mfaDeactivationOperationResolver;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            _analyticsTracker.ReportAppState(MfaTags.MfaSettingsDeactivationPageTag);
        }

        public void Close()
        {
            _analyticsTracker.ReportUserAction(MfaTags.MfaSettingsDeactivationCloseAction);

            // Close goes to the settings page rather than popping one page.
            SimpleNavigator.NavigateBackToOrNew<MfaSettingsViewModel>();
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // The disable command is typed on a named tuple, so whatever invokes it must supply
            // both the phone number and the quiet-window value as strings.
            MfaDeactivationOperationModel mfaDeactivationOperationModel = new MfaDeactivationOperationModel
            {
                SimplePopupPresenter = SimplePopupPresenter,
                DisableMfaCommand = new NonMvvmCrossAsyncCommand<(string phoneNumber, string quietWindowRemaining)>(HandleDisableMfaCommand)
            };
            // The operation is resolved by the key "MfaDeactivationOperation" each time elements
            // are created.
            IList<ElementSectionViewModel> elementSectionViewModels =
                _mfaDeactivationOperationResolver
                    .Resolve("MfaDeactivationOperation")
                    .CreateElementSections(mfaDeactivationOperationModel);
            return elementSectionViewModels;
        }

        private Task HandleDisableMfaCommand((string phoneNumber, string quietWindowRemaining) data)
        {
            // The analytics report comes first, so the tap is recorded even if the parse below
            // throws.
            _analyticsTracker.ReportUserAction(MfaTags.MfaDeactivationPromptContinueTappedAction);

            // int.Parse turns a quiet-window string such as "30" into 30; a null value or text
            // that is not an integer throws before NavigateTo runs, so no navigation happens.
            IDictionary<string, string> navigationData = new MfaDeactivationVerifyNavigationData{ PhoneNumber = data.phoneNumber, QuietWindowRemaining = int.Parse(data.quietWindowRemaining)}.EncodeIntoDictionary();
            SimpleNavigator.NavigateTo<MfaDeactivationVerifyViewModel>(navigationData);

            return Task.CompletedTask;
        }
    }
}
