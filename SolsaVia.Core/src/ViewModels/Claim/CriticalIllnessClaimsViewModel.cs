/*
 * Builds the critical illness claims contact page as a single element section. The section holds a
 * UK link, an overseas link, shared opening hours and a footer. Each link's command passes its
 * number and analytics tag to AttemptCallWithUserAction, which reports the tag and then asks the
 * confirmation dialer to call. A separate PageHeader property supplies a card header and
 * subheader. An app-state tag is reported after base view initialization.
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

    public class CriticalIllnessClaimsViewModel : BaseSolsaViaElementBasedViewModel
    {
        #region Public properties

        public override string Title => ViewTitleStrings.CriticalIllnessClaimsTitle;
        /// <summary>
        /// Every read calls CreatePageHeader, so each read gets a new header instance instead of a
        /// cached one.
        /// </summary>
        public ElementPageHeaderViewModel PageHeader => CreatePageHeader();

        #endregion

        #region Private fields

        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IConfirmationDialer _confirmationDialer;

        #endregion

        #region Constructors

        public CriticalIllnessClaimsViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer)
        {
            _analyticsTracker = analyticsTracker;
            _confirmationDialer = confirmationDialer;
        }

        #endregion

        #region Lifecycle

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(ClaimTags.CriticalIllnessPageTag);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// There is one section containing one collection. The order is: UK heading and link,
        /// overseas heading and link, then a single opening-hours block and a footer. The hours
        /// come after the overseas link and are not repeated for each number. As on the other claim
        /// pages, each link's title and its command use the same phone-number constant.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements()
        {
            return new List<ElementSectionViewModel>
            {
                new ElementSectionViewModel
                {
                    // The key is zero, which is the ulong default, because this page has only one
                    // section.
                    SectionKey = default(ulong),
                    ElementCollections = new List<ElementCollectionViewModel>
                    {
                        new ElementCollectionViewModel
                        {
                            Elements = new List<ElementViewModel>
                            {
                                new ElementTextViewModel(SupportStrings.Uk, ElementTextStyle.Subheader),
                                new ElementDividerViewModel(),
                                new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(CallUkNumber), actionStyleType: CallToActionStyleType.Link,
                                    title: PhoneNumberStrings.CriticalIllnessClaimsUkNumber,
                                    titleFormat: SupportStrings.TabletContactUsFormat,
                                    titleStyle: ElementTextStyle.Link),
                                new ElementTextViewModel(SupportStrings.Overseas, ElementTextStyle.Subheader),
                                new ElementDividerViewModel(),
                                new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(CallOverseasNumber),
                                    actionStyleType: CallToActionStyleType.Link,
                                    title: PhoneNumberStrings.CriticalIllnessClaimsOverseasNumber,
                                    titleFormat: SupportStrings.TabletContactUsFormat,
                                    titleStyle: ElementTextStyle.Link),
                                new ElementTextViewModel(ClaimsStrings.LinesAreOpen, ElementTextStyle.Body),
                                new ElementOpenHoursViewModel(GetOpeningHours()),
                                new ElementTextViewModel(CriticalIllnessClaimsStrings.OpeningHoursFooterText, ElementTextStyle.Body)
                            }
                        }
                    }
                }
            };
        }

        #endregion

        #region Other methods

        /// <summary>
        /// Both texts come from the critical illness string resources.
        /// </summary>
        private ElementPageHeaderViewModel CreatePageHeader()
        {
            return new ElementPageHeaderViewModel(CriticalIllnessClaimsStrings.CardHeader, CriticalIllnessClaimsStrings.CardSubheader);
        }

        /// <summary>
        /// Holds just one entry, which maps the business-enquiry days label to a single
        /// opening-hours string.
        /// </summary>
        private IList<KeyValuePair<string, string>> GetOpeningHours()
        {
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(ClaimsStrings.BusinessEnquiryDays, CriticalIllnessClaimsStrings.OpeningHours)
            };
        }

        /// <summary>
        /// The string argument is not used. It is only there because the element command is typed
        /// NonMvvmCrossAsyncCommand&lt;string&gt;.
        /// </summary>
        private Task CallUkNumber(string context)
        {
            return AttemptCallWithUserAction(PhoneNumberStrings.CriticalIllnessClaimsUkNumber, ClaimTags.CriticalIllnessClaimsUkNumberCallActionTag);
        }

        private Task CallOverseasNumber(string context)
        {
            return AttemptCallWithUserAction(PhoneNumberStrings.CriticalIllnessClaimsOverseasNumber, ClaimTags.CriticalIllnessClaimsOverseasNumberCallActionTag);
        }

        /// <summary>
        /// Reports the tag before calling Dial and returns a completed task, so the command
        /// finishes at once and does not wait on the dialer.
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
