using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    // The terms-of-use and privacy links shown on the registration forms, and how the acceptance is
    // shown: a box to tick (Check) or a statement that continuing accepts them (Activated).
    public class TermsDetail
    {
        public TermsDetail(TermsDisplayType displayType, IAsyncCommand termsOfUseCommand, IAsyncCommand privacyPolicyCommand)
        {
            DisplayType = displayType;
            TermsOfUseCommand = termsOfUseCommand;
            PrivacyPolicyCommand = privacyPolicyCommand;
        }

        public TermsDisplayType DisplayType { get; }

        public IAsyncCommand TermsOfUseCommand { get; }

        public IAsyncCommand PrivacyPolicyCommand { get; }
    }
}
