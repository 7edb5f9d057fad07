/*
 * Contact-us section without a link: HasLinkText is always false, and the inherited link action
 * does nothing beyond analytics.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections
{
    public class ContactUsDetailSectionViewModel : BaseContactUsDetailSectionViewModel
    {
        public override bool HasLinkText => false;

        public ContactUsDetailSectionViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer) 
            : base(analyticsTracker, confirmationDialer)
        {
        }
    }
}
