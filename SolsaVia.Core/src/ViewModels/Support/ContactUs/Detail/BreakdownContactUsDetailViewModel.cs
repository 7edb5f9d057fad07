/*
 * Supplies the breakdown contact-detail screen, which the contact list opens with no navigation
 * data. Its section list holds two entries. The first is a policy-management section with one
 * phone number and its own dial tag. The second is a claims section, open 24 hours, that lists
 * four regional claim numbers. Every section and number entry shares the base analytics tracker,
 * this screen's confirmation dialer and its popup presenter, and each tag is built under this
 * screen's page tag.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail
{
    public class BreakdownContactUsDetailViewModel : BaseContactUsDetailViewModel
    {
        private readonly IConfirmationDialer _confirmationDialer;

        public override string Title => ProductStrings.Breakdown;

        protected override string PageTagSuffix => StringResources.Analytics.SupportTags.ContactUsDetailsBreakdownSuffix;

        public BreakdownContactUsDetailViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer) : base(analyticsTracker)
        {
            _confirmationDialer = confirmationDialer;
        }

        /// <summary>
        /// Runs from the base SetUp, so each section and entry receives the SimplePopupPresenter
        /// value held at that moment. A later reassignment of the property is not copied into the
        /// sections by this code.
        /// </summary>
        protected override IList<BaseContactUsDetailSectionViewModel> CreateSectionList() =>
            new List<BaseContactUsDetailSectionViewModel>
            {
                new ContactUsDetailSectionViewModel(AnalyticsTracker, _confirmationDialer)
                {
                    // The single-number section sets PhoneNumber and DialActionTag directly. The
                    // claims section sets PhoneNumbers instead, and each entry in that list
                    // carries its own tag.
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.IncludingBankHolidaysOpeningDays,
                    DetailText2 = SupportStrings.BreakdownEnquiryTimes,
                    PhoneNumber = PhoneNumberStrings.BreakdownProductDetailHelpNumber,
                    DialActionTag = GetFormattedTag(StringResources.Analytics.SupportTags.ManagePolicyCtaSuffix),
                    SimplePopupPresenter = SimplePopupPresenter
                },
                new ContactUsDetailSectionViewModel(AnalyticsTracker, _confirmationDialer)
                {
                    Title = SupportStrings.Claims,
                    DetailHeader = SupportStrings.LinesOpen24Hours,
                    PhoneNumbers = CreateClaimsPhoneNumbersList(),
                    SimplePopupPresenter = SimplePopupPresenter
                }
            };

        /// <summary>
        /// Builds one entry per region, in display order: UK, Ireland, France or Monaco, then other
        /// European countries. Each ActionTag is formatted as the page tag, a bar, then that
        /// region's claims suffix.
        /// </summary>
        private IList<MultiplePhoneNumberSectionEntryViewModel> CreateClaimsPhoneNumbersList() => new List<MultiplePhoneNumberSectionEntryViewModel>
        {
            new MultiplePhoneNumberSectionEntryViewModel(AnalyticsTracker, _confirmationDialer)
            {
                Header = SupportStrings.Uk,
                PhoneNumber = PhoneNumberStrings.BreakdownUkClaimsNumber,
                ActionTag = GetFormattedTag(StringResources.Analytics.SupportTags.ClaimsCtaSuffix),
                SimplePopupPresenter = SimplePopupPresenter
            },
            new MultiplePhoneNumberSectionEntryViewModel(AnalyticsTracker, _confirmationDialer)
            {
                Header = SupportStrings.Ireland,
                PhoneNumber = PhoneNumberStrings.BreakdownIrelandClaimsNumber,
                ActionTag = GetFormattedTag(StringResources.Analytics.SupportTags.IrelandClaimsCtaSuffix),
                SimplePopupPresenter = SimplePopupPresenter
            },
            new MultiplePhoneNumberSectionEntryViewModel(AnalyticsTracker, _confirmationDialer)
            {
                Header = SupportStrings.FranceOrMonaco,
                PhoneNumber = PhoneNumberStrings.BreakdownFranceOrMonacoClaimsNumber,
                ActionTag = GetFormattedTag(StringResources.Analytics.SupportTags.FranceOrMonacoClaimsCtaSuffix),
                SimplePopupPresenter = SimplePopupPresenter
            },
            new MultiplePhoneNumberSectionEntryViewModel(AnalyticsTracker, _confirmationDialer)
            {
                Header = SupportStrings.OtherEuropean,
                PhoneNumber = PhoneNumberStrings.BreakdownOtherEuropeanClaimsNumber,
                ActionTag = GetFormattedTag(StringResources.Analytics.SupportTags.OtherEuropeanClaimsCtaSuffix),
                SimplePopupPresenter = SimplePopupPresenter
            }
        };
    }
}
