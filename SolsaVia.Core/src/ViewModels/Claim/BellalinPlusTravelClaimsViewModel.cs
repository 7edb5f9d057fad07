/*
 * Builds the travel claims contact page out of element view models: a single section holding an
 * overseas block followed by a UK block. Each block has a subheader, a divider, body text and
 * tappable phone-number links. Every link is bound to a command that goes through
 * AttemptCallWithUserAction, which reports an analytics action tag and then hands the number to
 * the confirmation dialer. The page reports its own app-state tag once the base class has run its
 * view initialization. Both services come in through the constructor and are shared by all the
 * commands.
 */
namespace SolsaVia.Core.ViewModels.Claim
{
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

    public class BellalinPlusTravelClaimsViewModel : BaseSolsaViaElementBasedViewModel
    {
        #region Public properties

        public override string Title => ViewTitleStrings.TravelClaimsTitle;

        #endregion

        #region Private fields
        
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IConfirmationDialer _confirmationDialer;

        #endregion

        #region Constructors

        public BellalinPlusTravelClaimsViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer)
        {
            _analyticsTracker = analyticsTracker;
            _confirmationDialer = confirmationDialer;
        }

        #endregion

        #region Lifecycle

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // The page tag is reported only after the base initialization has finished.
            _analyticsTracker.ReportAppState(ClaimTags.BellalinPlusTravelClaimsPageTag);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Returns one section, and the order of its collections sets the order on screen, so the
        /// overseas block renders above the UK block.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements()
        {
            return new List<ElementSectionViewModel>
            {
                new ElementSectionViewModel
                {
                    // Set to the ulong default of zero, since this page builds only one section.
                    SectionKey = default(ulong),
                    ElementCollections = new List<ElementCollectionViewModel>
                    {
                        CreateOverseasElements(),
                        CreateUkElements()
                    }
                }
            };
        }

        #endregion

        #region Other methods

        /// <summary>
        /// Each label is placed directly above the link it introduces: first emergency, then
        /// non-emergency. A link's title and its command use the same PhoneNumberStrings constant,
        /// so the number shown is the number dialled. The title is laid out through
        /// TabletContactUsFormat.
        /// </summary>
        private ElementCollectionViewModel CreateOverseasElements()
        {
            return new ElementCollectionViewModel
            {
                Elements = new List<ElementViewModel>
                {
                    new ElementTextViewModel(TravelClaimsStrings.OverseasHeader, ElementTextStyle.Subheader),
                    new ElementDividerViewModel(),
                    new ElementTextViewModel(ClaimsStrings.CallUsTimes, ElementTextStyle.Body),
                    new ElementTextViewModel(TravelClaimsStrings.Emergency, ElementTextStyle.Body),
                    new ElementActionViewModel(
                        new NonMvvmCrossAsyncCommand<string>(DoOverseasEmergencyNumber),
                        actionStyleType: CallToActionStyleType.Link,
                        title: PhoneNumberStrings.TravelOverseasEmergencyNumber,
                        titleFormat: SupportStrings.TabletContactUsFormat,
                        titleStyle: ElementTextStyle.Link),
                    new ElementTextViewModel(TravelClaimsStrings.NonEmergency, ElementTextStyle.Body),
                    new ElementActionViewModel(
                        new NonMvvmCrossAsyncCommand<string>(DoOverseasNonEmergencyNumber),
                        actionStyleType: CallToActionStyleType.Link,
                        title: PhoneNumberStrings.TravelOverseasNonEmergencyNumber,
                        titleFormat: SupportStrings.TabletContactUsFormat,
                        titleStyle: ElementTextStyle.Link),
                }
            };
        }

        /// <summary>
        /// Unlike the overseas block, this block has only a non-emergency link. It ends with an
        /// opening-hours element filled from GetUkNonEmergencyTimes.
        /// </summary>
        private ElementCollectionViewModel CreateUkElements()
        {
            return new ElementCollectionViewModel
            {
                Elements = new List<ElementViewModel>
                {
                    new ElementTextViewModel(TravelClaimsStrings.UkHeader, ElementTextStyle.Subheader),
                    new ElementDividerViewModel(),
                    new ElementTextViewModel(TravelClaimsStrings.NonEmergency, ElementTextStyle.Body),
                    new ElementActionViewModel(
                        new NonMvvmCrossAsyncCommand<string>(DoUkNonEmergencyNumber),
                        actionStyleType: CallToActionStyleType.Link,
                        title: PhoneNumberStrings.TravelClaimsUkNumber,
                        titleFormat: SupportStrings.TabletContactUsFormat,
                        titleStyle: ElementTextStyle.Link),
                    new ElementTextViewModel(ClaimsStrings.LinesAreOpen, ElementTextStyle.Body),
                    new ElementOpenHoursViewModel(GetUkNonEmergencyTimes())
                }
            };
        }

        /// <summary>
        /// Pairs a day label with its opening-times text. The list keeps the order weekday,
        /// Saturday, Sunday, which is the order the hours element is given.
        /// </summary>
        private IList<KeyValuePair<string, string>> GetUkNonEmergencyTimes()
        {
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(ClaimsStrings.BusinessEnquiryDays, TravelClaimsStrings.EnquiryTimesWeekday),
                new KeyValuePair<string, string>(ClaimsStrings.Saturday, TravelClaimsStrings.EnquiryTimesSaturday),
                new KeyValuePair<string, string>(ClaimsStrings.Sunday, TravelClaimsStrings.EnquiryTimesSunday)
            };
        }

        /// <summary>
        /// The string argument is ignored. It exists only because the element commands are built as
        /// NonMvvmCrossAsyncCommand&lt;string&gt;.
        /// </summary>
        private Task DoOverseasEmergencyNumber(string context)
        {
            return AttemptCallWithUserAction(PhoneNumberStrings.TravelOverseasEmergencyNumber, ClaimTags.BellalinPlusTravelClaimsOverseasEmergencyNumberCallActionTag);
        }

        private Task DoOverseasNonEmergencyNumber(string context)
        {
            return AttemptCallWithUserAction(PhoneNumberStrings.TravelOverseasNonEmergencyNumber, ClaimTags.BellalinPlusTravelClaimsOverseasNonEmergencyNumberNumberCallActionTag);
        }

        private Task DoUkNonEmergencyNumber(string context)
        {
            return AttemptCallWithUserAction(PhoneNumberStrings.TravelClaimsUkNumber, ClaimTags.BellalinPlusTravelClaimsUkNonEmergencyNumberCallActionTag);
        }

        /// <summary>
        /// Records the action tag first and then asks the dialer to place the call. Nothing is
        /// awaited, so the returned task is already complete when the command receives it.
        /// </summary>
        private Task AttemptCallWithUserAction(string phoneNumber, string analyticsActionTag)
        {
            _analyticsTracker.ReportUserAction(analyticsActionTag);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = phoneNumber });
            return Task.CompletedTask;
        }

        #endregion
    }
}
