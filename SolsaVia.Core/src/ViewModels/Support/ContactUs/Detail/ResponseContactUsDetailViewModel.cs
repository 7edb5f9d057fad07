/*
 * Defines the Response product's contact details screen as data handed to its base class: a title,
 * an analytics page tag suffix and a list of two sections. Each section is a
 * ContactUsDetailSectionViewModel. It shares the tracker, dialer and popup presenter, and gets its
 * own phone number and a dial tag built by GetFormattedTag from a call-to-action suffix.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail
{
    public class ResponseContactUsDetailViewModel : BaseContactUsDetailViewModel
    {
        private readonly IConfirmationDialer _confirmationDialer;

        public override string Title => ProductStrings.Response;

        protected override string PageTagSuffix => SupportTags.ContactUsDetailsResponseSuffix;

        public ResponseContactUsDetailViewModel(IAnalyticsTracker analyticsTracker,
            IConfirmationDialer confirmationDialer) : base(analyticsTracker)
        {
            _confirmationDialer = confirmationDialer;
        }

        /// <summary>
        /// The policy section carries opening days and times. The claims section has only the 24
        /// hour header, so its detail texts are left unset.
        /// </summary>
        protected override IList<BaseContactUsDetailSectionViewModel> CreateSectionList()
        {
            return new List<BaseContactUsDetailSectionViewModel>
            {
                new ContactUsDetailSectionViewModel(AnalyticsTracker, _confirmationDialer)
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.StandardOpeningDays,
                    DetailText2 = SupportStrings.ResponseEnquiryTimes,
                    PhoneNumber = PhoneNumberStrings.ResponseProductDetailHelpNumber,
                    DialActionTag = GetFormattedTag(SupportTags.ManagePolicyCtaSuffix),
                    SimplePopupPresenter = SimplePopupPresenter
                },
                new ContactUsDetailSectionViewModel(AnalyticsTracker, _confirmationDialer)
                {
                    Title = SupportStrings.Claims,
                    DetailHeader = SupportStrings.LinesOpen24Hours,
                    PhoneNumber = PhoneNumberStrings.ResponseClaimsNumber,
                    DialActionTag = GetFormattedTag(SupportTags.ClaimsCtaSuffix),
                    SimplePopupPresenter = SimplePopupPresenter
                }
            };
        }
    }
}
