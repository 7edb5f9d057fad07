using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Claim
{
    /// <summary>
    /// How to make a claim on a (non Bellalin Plus) travel policy, opened from the travel policy
    /// screen.
    /// </summary>
    public class TravelClaimsViewModel : BaseSolsaViaElementBasedViewModel
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IConfirmationDialer _confirmationDialer;

        public override string Title => ViewTitleStrings.TravelClaimsTitle;

        public TravelClaimsViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer)
        {
            _analyticsTracker = analyticsTracker;
            _confirmationDialer = confirmationDialer;
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // The travel claims numbers and opening times.
            throw new NotImplementedException("job 48");
        }
    }
}
