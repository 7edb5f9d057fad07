/*
 * Contact-us section with a link: HasLinkText is always true, and the link command opens
 * DetailText3LinkedSubstringText externally as a URI.
 */
using System;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Attributes;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections
{
    public class ContactUsDetailSectionWithLinkViewModel : BaseContactUsDetailSectionViewModel
    {
        private readonly IUriComponent _uriComponent;

        public override bool HasLinkText => true;

        public ContactUsDetailSectionWithLinkViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer, IUriComponent uriComponent) 
            : base(analyticsTracker, confirmationDialer)
        {
            _uriComponent = uriComponent;
        }

        /// <summary>
        /// The Uri constructor throws if DetailText3LinkedSubstringText is null or not an absolute
        /// URI. In that case nothing is opened, but the link tag has already been reported by
        /// HandleLink.
        /// </summary>
        protected override void PerformLinkAction() => _uriComponent.InvokeUriExternally(new Uri(DetailText3LinkedSubstringText));
    }
}
