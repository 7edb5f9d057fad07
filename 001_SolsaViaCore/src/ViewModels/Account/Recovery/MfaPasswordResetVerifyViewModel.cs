using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Account.Recovery
{
    /// <summary>
    /// Asks for the one-time code sent by SMS before a password reset from an e-mail link can go
    /// on; opened by PasswordResetBackgroundBehavior with MfaPasswordResetVerifyNavigationData.
    /// </summary>
    public class MfaPasswordResetVerifyViewModel : BaseSolsaViaElementBasedViewModel
    {
        private readonly IAnalyticsTracker _analyticsTracker;

        public override string Title => ViewTitleStrings.ForgottenDetailsTitle;

        public MfaPasswordResetVerifyViewModel(IAnalyticsTracker analyticsTracker)
        {
            _analyticsTracker = analyticsTracker;
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Code entry, resend and verification against the reset token.
            throw new NotImplementedException("job 8");
        }
    }
}
