/*
 * Builds a fixed claims-help screen for the element-based base view model. The screen is one
 * section holding two collections, overseas then UK, and their text, divider, opening-hours and
 * call rows appear in list order. Each phone number becomes a link action whose command reports
 * that number's analytics tag and then passes the number to the confirmation dialer. The tracker
 * is kept in this class's own field, since the constructor uses the base's parameterless
 * constructor. The page's app-state tag is reported when the view initialises.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.StringResources.Claims;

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

        /// <summary>
        /// The title is a fixed string resource and does not depend on any policy data.
        /// </summary>
        public override string Title => ViewTitleStrings.TravelClaimsTitle;

        public TravelClaimsViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer)
        {
            _analyticsTracker = analyticsTracker;
            _confirmationDialer = confirmationDialer;
        }

        /// <summary>
        /// The base initialisation runs first, then the page tag is reported, once per call.
        /// </summary>
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(ClaimTags.TravelClaimsPageTag);
        }

        /// <summary>
        /// The travel claims numbers and opening times: the overseas lines first, then the UK
        /// claims line with its hours and the legal helpline. Each number reports its own tag
        /// before dialling.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // A new list is built on every call, so nothing here is cached, and rows render in the
            // order they are listed.
            return new List<ElementSectionViewModel>
            {
                new ElementSectionViewModel
                {
                    // default(ulong) is 0, the key of the only section on this screen.
                    SectionKey = default(ulong),
                    ElementCollections = new List<ElementCollectionViewModel>
                    {
                        new ElementCollectionViewModel
                        {
                            // The same NonEmergency text heads both the overseas and the UK
                            // non-emergency numbers, and only the section headers tell them apart.
                            Elements = new List<ElementViewModel>
                            {
                                new ElementTextViewModel(TravelClaimsStrings.OverseasHeader, ElementTextStyle.Subheader),
                                new ElementDividerViewModel(),
                                new ElementTextViewModel(ClaimsStrings.CallUsTimes, ElementTextStyle.Body),
                                new ElementTextViewModel(TravelClaimsStrings.Emergency, ElementTextStyle.Body),
                                CreateCallAction(PhoneNumberStrings.TravelOverseasEmergencyNumber, ClaimTags.TravelClaimsOverseasEmergencyNumberCallActionTag),
                                new ElementTextViewModel(TravelClaimsStrings.NonEmergency, ElementTextStyle.Body),
                                CreateCallAction(PhoneNumberStrings.TravelOverseasNonEmergencyNumber, ClaimTags.TravelClaimsOverseasNonEmergencyNumberNumberCallActionTag)
                            }
                        },
                        new ElementCollectionViewModel
                        {
                            Elements = new List<ElementViewModel>
                            {
                                new ElementTextViewModel(TravelClaimsStrings.UkHeader, ElementTextStyle.Subheader),
                                new ElementDividerViewModel(),
                                new ElementTextViewModel(TravelClaimsStrings.NonEmergency, ElementTextStyle.Body),
                                CreateCallAction(PhoneNumberStrings.TravelClaimsUkNumber, ClaimTags.TravelClaimsUkNonEmergencyNumberCallActionTag),
                                new ElementTextViewModel(ClaimsStrings.LinesAreOpen, ElementTextStyle.Body),
                                new ElementOpenHoursViewModel(new List<KeyValuePair<string, string>>
                                {
                                    new KeyValuePair<string, string>(ClaimsStrings.BusinessEnquiryDays, TravelClaimsStrings.EnquiryTimesWeekday),
                                    new KeyValuePair<string, string>(ClaimsStrings.Saturday, TravelClaimsStrings.EnquiryTimesSaturday),
                                    new KeyValuePair<string, string>(ClaimsStrings.Sunday, TravelClaimsStrings.EnquiryTimesSunday)
                                }),
                                new ElementTextViewModel(TravelClaimsStrings.LegalHelpline, ElementTextStyle.Body),
                                CreateCallAction(PhoneNumberStrings.TravelClaimsUkLegalHelplineNumber, ClaimTags.TravelClaimsUkLegalHelplineNumberCallActionTag)
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Each number gets its own command. The command ignores its string parameter and uses the
        /// phone number and tag captured here, so each link always dials the number it shows and
        /// reports that number's tag. The number is also the link title, shown through the
        /// TabletContactUsFormat format string.
        /// </summary>
        private ElementActionViewModel CreateCallAction(string phoneNumber, string analyticsActionTag) =>
            new ElementActionViewModel(
                new NonMvvmCrossAsyncCommand<string>(_ => AttemptCallWithUserAction(phoneNumber, analyticsActionTag)),
                actionStyleType: CallToActionStyleType.Link,
                title: phoneNumber,
                titleFormat: SupportStrings.TabletContactUsFormat,
                titleStyle: ElementTextStyle.Link);

        /// <summary>
        /// The tag is reported before Dial is called, so the tap is recorded whatever the dialer
        /// does next. The work is synchronous, hence the completed task.
        /// </summary>
        private Task AttemptCallWithUserAction(string phoneNumber, string analyticsActionTag)
        {
            _analyticsTracker.ReportUserAction(analyticsActionTag);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = phoneNumber });
            return Task.CompletedTask;
        }
    }
}
