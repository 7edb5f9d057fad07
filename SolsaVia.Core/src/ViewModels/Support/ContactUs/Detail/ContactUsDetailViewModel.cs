/*
 * Shows contact details for one product on a support screen as two sections, and runs the phone,
 * web and email actions those sections offer. The constructor fills a lookup from product name to
 * a pair of section records, creating each section's command at that point. Those commands are
 * closures over this instance, so they read the page tag and the chosen pair only when they run.
 * ViewIsInitializing then takes the product name from the navigation context and uses it to choose
 * the toolbar title, the section pair and an analytics suffix, then reports the resulting page
 * tag. The bound properties read the chosen pair, so that step must have run with a non-empty name
 * before the view reads them.
 */
namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail
{
    using Bellalin.Mobile.Application.Support.Analytics;
    using Bellalin.Mobile.Application.Support.Async.Command;
    using Bellalin.Mobile.Application.Support.Extensions;
    using Bellalin.Mobile.Application.Support.Resource;
    using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
    using Bellalin.Mobile.Components.Email;
    using Bellalin.Mobile.Presentation.Popup.ViewModels;
    using Bellalin.Mobile.ViewModels.Navigation;
    using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
    using SolsaVia.Core.Models;
    using SolsaVia.Core.StringResources;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    /// <summary>
    /// Every Section property reads _displayData with no null check, and every command reports
    /// under _pageTag. Both fields are set only by ViewIsInitializing, so it must have received a
    /// non-empty product name before the view binds or any command fires.
    /// </summary>
    public sealed class ContactUsDetailViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Removed from the linked email text before composing, so the composer receives a bare
        /// address. Text without this prefix passes through unchanged.
        /// </summary>
        private const string MailToPrefix = "mailto:";

        /// <summary>
        /// Maps a product name, as passed in the navigation data, to the analytics suffix appended
        /// to the page tag. Its keys are the same nineteen product names used by the detail lookup,
        /// and a name missing here falls back to the general suffix. A collection initializer calls
        /// Add, so two product constants with equal values would throw ArgumentException when the
        /// view model is constructed.
        /// </summary>
        private readonly IDictionary<string, string> _analyticsTagMapper = new Dictionary<string, string>
        {
            { ProductStrings.Motor, StringResources.Analytics.SupportTags.ContactUsDetailsMotorTagSuffix },
            { ProductStrings.Home, StringResources.Analytics.SupportTags.ContactUsDetailsHomeTagSuffix },
            { ProductStrings.IncomeProtection, StringResources.Analytics.SupportTags.ContactUsDetailsIncomeProtectionTagSuffix },
            { ProductStrings.PrivateHealth, StringResources.Analytics.SupportTags.ContactUsDetailsPrivateMedicalTagSuffix },
            { ProductStrings.CorporatePrivateMedical, StringResources.Analytics.SupportTags.ContactUsDetailsCorporateMedicalTagSuffix },
            { ProductStrings.LifeInsurance, StringResources.Analytics.SupportTags.ContactUsDetailsLifeTagSuffix },
            { ProductStrings.Pension, StringResources.Analytics.SupportTags.ContactUsDetailsPensionTagSuffix },
            { ProductStrings.IncomeDrawdown, StringResources.Analytics.SupportTags.ContactUsDetailsIncomeDrawdownTagSuffix },
            { ProductStrings.EquityRelease, StringResources.Analytics.SupportTags.ContactUsDetailsEquityReleaseTagSuffix },
            { ProductStrings.InvestmentPortfolio, StringResources.Analytics.SupportTags.ContactUsDetailsInvestmentPortfolioTagSuffix },
            { ProductStrings.InvestmentBond, StringResources.Analytics.SupportTags.ContactUsDetailsInvestmentBondTagSuffix },
            { ProductStrings.PersonalAccident, StringResources.Analytics.SupportTags.ContactUsDetailsPersonalAccidentSuffix },
            { ProductStrings.Annuity, StringResources.Analytics.SupportTags.ContactUsDetailsAnnuityPageSuffix },
            { ProductStrings.Pet, StringResources.Analytics.SupportTags.ContactUsDetailsPetTagSuffix },
            { ProductStrings.DistinctMotor, StringResources.Analytics.SupportTags.ContactUsDetailsDistinctMotorTagSuffix },
            { ProductStrings.Motorcycle, StringResources.Analytics.SupportTags.ContactUsDetailsMotorcycleTagSuffix },
            { ProductStrings.DistinctHome, StringResources.Analytics.SupportTags.ContactUsDetailsDistinctHomeTagSuffix },
            { ProductStrings.BellalinPlusHome, StringResources.Analytics.SupportTags.ContactUsDetailsBellalinPlusHomeTagSuffix },
            { ProductStrings.BellalinPlusMotor, StringResources.Analytics.SupportTags.ContactUsDetailsBellalinPlusMotorTagSuffix }
        };

        /// <summary>
        /// Product name to (first section, second section) pair, built once from the constructor.
        /// It cannot be readonly because it is assigned inside InitializeContactUsDetailMapper
        /// rather than in the constructor body itself.
        /// </summary>
        private IDictionary<string, Tuple<ContactUsDetailSection, ContactUsDetailSection>> _contactUsDetailMapper;
        /// <summary>
        /// The pair the view binds to. It is null until ViewIsInitializing gets a non-empty name,
        /// and afterwards holds either that product's pair or the general-enquiries pair.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> _displayData;
        /// <summary>
        /// Tag prefix plus product suffix. Every command prefixes its user-action report with it
        /// and a pipe, and the call commands test its ending to pick their suffix.
        /// </summary>
        private string _pageTag;
        private readonly IConfirmationDialer _phoneDialer;
        private readonly IEmailComposer _emailComposer;
        /// <summary>
        /// Supplies the base URL that the web command joins with a section's relative path.
        /// </summary>
        private readonly AppConfiguration _appConfig;
        /// <summary>
        /// Opens the resolved journey URL inside the app.
        /// </summary>
        private readonly IWebNavigator _webNavigator;
        /// <summary>
        /// Turns an absolute URL into an unauthenticated web journey URI, or null.
        /// </summary>
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;

        /// <summary>
        /// Stores the services and builds the product lookup straight away, so every section
        /// command exists before any view binds. The page tag is still null at this point, and the
        /// commands read it later when they execute rather than now.
        /// </summary>
        public ContactUsDetailViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IAnalyticsTracker analyticsTracker, IConfirmationDialer phoneDialer, IEmailComposer emailComposer, AppConfiguration appConfig, IWebNavigator webNavigator)
            : base(analyticsTracker)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _phoneDialer = phoneDialer;
            _emailComposer = emailComposer;
            _appConfig = appConfig;
            _webNavigator = webNavigator;
            // Commands created during this call read the service fields only when they execute,
            // not while they are being built.
            InitializeContactUsDetailMapper();
        }

        /// <summary>
        /// Toolbar text. It is set only when the navigation title is non-empty, and for five
        /// products it is replaced by a longer insurance name.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// The Section properties forward fields of the chosen pair unchanged. When a product's
        /// second section is an empty record, every Section2 string and Section2CtaAction are null.
        /// </summary>
        public string Section1Header => _displayData.Item1.Title;

        public string Section1DetailHeader => _displayData.Item1.DetailHeader;

        public string Section1DetailText1 => _displayData.Item1.DetailText1;

        public string Section1DetailText2 => _displayData.Item1.DetailText2;

        public string Section1DetailText3 => _displayData.Item1.DetailText3;

        public string Section1DetailText3LinkedSubstringText => _displayData.Item1.DetailText3LinkedSubstringText;

        public string Section1CtaText => _displayData.Item1.CtaText;

        public string Section1PhoneNumber => _displayData.Item1.PhoneNumber;

        /// <summary>
        /// Fills the tablet format with the first section's number. Sections that act through the
        /// web command leave PhoneNumber unset, and string.Format substitutes an empty string for
        /// the null argument.
        /// </summary>
        public string Section1TabletContactUsText => GetTabletContactString(_displayData.Item1.PhoneNumber);

        /// <summary>
        /// Either a dialer command or, for the motor and home style entries, a web command. Which
        /// one it is was fixed when the lookup was built.
        /// </summary>
        public IAsyncCommand Section1CtaAction => _displayData.Item1.CallToActionCommand;

        /// <summary>
        /// A new command wrapper is created on every read. It composes an email to the first
        /// section's linked address, which only some products set.
        /// </summary>
        public IAsyncCommand Section1DetailText3LinkedSubstringTextAction => new NonMvvmCrossAsyncCommand(Section1DetailText3LinkedSubstringTextTapped);

        public string Section2Header => _displayData.Item2.Title;

        public string Section2DetailHeader => _displayData.Item2.DetailHeader;

        /// <summary>
        /// Only the motor and home style entries fill this; it holds the part of the claims header
        /// that is meant to be emphasised.
        /// </summary>
        public string Section2DetailHeaderBoldSection => _displayData.Item2.DetailHeaderBoldSubstringText;

        public string Section2DetailText1 => _displayData.Item2.DetailText1;

        public string Section2DetailText2 => _displayData.Item2.DetailText2;

        public string Section2DetailText3 => _displayData.Item2.DetailText3;

        public string Section2CtaText => _displayData.Item2.CtaText;

        public string Section2PhoneNumber => _displayData.Item2.PhoneNumber;

        /// <summary>
        /// Same formatting as the first section. An empty second section gives the format with an
        /// empty value in place of the number.
        /// </summary>
        public string Section2TabletContactUsText => GetTabletContactString(_displayData.Item2.PhoneNumber);

        public IAsyncCommand Section2CtaAction => _displayData.Item2.CallToActionCommand;

        /// <summary>
        /// Resolves what the screen shows from the navigation title. Example: a title equal to
        /// ProductStrings.Pet sets Title to PetInsurance, takes the pet pair, and builds the page
        /// tag from the prefix plus the pet suffix. A title found in neither lookup is shown as-is
        /// and gets the general-enquiries pair and the general suffix. A null or empty title leaves
        /// Title, _displayData and _pageTag all untouched.
        /// </summary>
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // The Title carried here is the product name that serves as the key for both lookups,
            // not only the toolbar text.
            var navigationData = GetNavigationContext<ContactUsDetailNavigationData>();
            var toolbarTitle = navigationData.Title;

            if (toolbarTitle.IsNotNullOrEmpty())
            {
                // Only these five names get different toolbar text. The comparisons are ordinal
                // and case-sensitive, so a name differing only in case takes the else branch here
                // and the general fallback below.
                if (toolbarTitle == ProductStrings.PersonalAccident)
                {
                    Title = ProductStrings.PersonalAccidentInsurance;
                }
                else if (toolbarTitle == ProductStrings.Pet)
                {
                    Title = ProductStrings.PetInsurance;
                }
                else if (toolbarTitle == ProductStrings.DistinctMotor)
                {
                    Title = ProductStrings.DistinctMotorInsurance;
                }
                else if (toolbarTitle == ProductStrings.Motorcycle)
                {
                    Title = ProductStrings.MotorcycleInsurance;
                }
                else if (toolbarTitle == ProductStrings.DistinctHome)
                {
                    Title = ProductStrings.DistinctHomeInsurance;
                }
                else
                {
                    Title = toolbarTitle;
                }

                // The out argument writes _displayData directly. On a miss TryGetValue sets it to
                // null, which the next line immediately replaces, so once this block ends it is
                // never null.
                if (!_contactUsDetailMapper.TryGetValue(toolbarTitle, out _displayData))
                {
                    // Built fresh on each miss, which also creates new command objects. This pair
                    // uses UK and overseas titles instead of manage and claims.
                    _displayData = GetGeneralEnquiriesContactDetails();
                }

                // Looked up separately from the detail lookup. Both share the same keys, so a
                // known product gets its own suffix and any other name gets the general suffix.
                if (!_analyticsTagMapper.TryGetValue(toolbarTitle, out var analyticsTagValue))
                {
                    analyticsTagValue = StringResources.Analytics.SupportTags.ContactUsDetailsGeneralTagSuffix;
                }

                // When the general suffix ends this tag, the call commands later detect it with
                // EndsWith and report UK or overseas actions instead of manage or claims.
                _pageTag = StringResources.Analytics.SupportTags.ContactUsDetailsTagPrefix + analyticsTagValue;
                // Reports the screen once per initialisation under the composed tag.
                AnalyticsTracker.ReportAppState(_pageTag);
            }
        }

        /// <summary>
        /// Called once from the constructor. Every builder runs now, so all nineteen pairs and
        /// their commands are created even though only one pair is ever shown.
        /// </summary>
        private void InitializeContactUsDetailMapper()
        {
            // First section is for managing the policy. Second section is for Claims.
            _contactUsDetailMapper = new Dictionary<string, Tuple<ContactUsDetailSection, ContactUsDetailSection>>
            {
                { ProductStrings.Motor, GetMotorContactDetails() },
                { ProductStrings.Home, GetHomeContactDetails() },
                { ProductStrings.IncomeProtection, GetIncomeProtectionContactDetails() },
                { ProductStrings.PrivateHealth, GetPrivateMedicalContactDetails() },
                { ProductStrings.CorporatePrivateMedical, GetCorporateMedicalContactDetails() },
                { ProductStrings.LifeInsurance, GetLifeContactDetails() },
                { ProductStrings.Pension, GetPensionContactDetails() },
                { ProductStrings.IncomeDrawdown, GetIncomeDrawdownContactDetails() },
                { ProductStrings.EquityRelease, GetEquityReleaseContactDetails() },
                { ProductStrings.InvestmentPortfolio, GetInvestmentPortfolioContactDetails() },
                { ProductStrings.InvestmentBond, GetInvestmentBondContactDetails() },
                { ProductStrings.PersonalAccident, GetPersonalAccidentContactDetails() },
                { ProductStrings.Annuity, GetAnnuityContactDetails() },
                { ProductStrings.Pet, GetPetContactDetails() },
                { ProductStrings.DistinctMotor, GetDistinctMotorContactDetails() },
                { ProductStrings.Motorcycle, GetMotorcycleContactDetails() },
                { ProductStrings.DistinctHome, GetDistinctHomeContactDetails() },
                { ProductStrings.BellalinPlusHome, GetBellalinPlusHomeContactDetails() },
                { ProductStrings.BellalinPlusMotor, GetBellalinPlusMotorContactDetails() }
            };
        }

        /// <summary>
        /// Same content as the motor entry: online contact through the motor path in the first
        /// section and the motor claims line in the second.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetBellalinPlusMotorContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    CtaText = SupportStrings.ContactUsOnline,
                    CallToActionCommand = GetSection1WebCommand(ContactUsPaths.ContactUsMotorPath)
                },
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Claims,
                    CtaText = PhoneNumberStrings.MotorClaimsNumber,
                    PhoneNumber = PhoneNumberStrings.MotorClaimsNumber,
                    CallToActionCommand = GetSection2CallCommand(),
                    DetailHeader = StringResources.Claims.ClaimsStrings.CallUsTimesWithOnlineHelpPrompt,
                    DetailHeaderBoldSubstringText = StringResources.Claims.ClaimsStrings.CallUsTimesWithOnlineHelpPromptBoldSection
                });
        }

        /// <summary>
        /// The first section has no phone number; its action opens the motor contact page on the
        /// web, so Section1PhoneNumber stays null. The claims section shows and dials the same
        /// string, because CtaText and PhoneNumber are both the motor claims number.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetMotorContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    CtaText = SupportStrings.ContactUsOnline,
                    CallToActionCommand = GetSection1WebCommand(ContactUsPaths.ContactUsMotorPath)
                },
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Claims,
                    CtaText = PhoneNumberStrings.MotorClaimsNumber,
                    PhoneNumber = PhoneNumberStrings.MotorClaimsNumber,
                    CallToActionCommand = GetSection2CallCommand(),
                    DetailHeader = StringResources.Claims.ClaimsStrings.CallUsTimesWithOnlineHelpPrompt,
                    DetailHeaderBoldSubstringText = StringResources.Claims.ClaimsStrings.CallUsTimesWithOnlineHelpPromptBoldSection
                });
        }

        /// <summary>
        /// Matches the home entry except for the claims number.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetBellalinPlusHomeContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    CtaText = SupportStrings.ContactUsOnline,
                    CallToActionCommand = GetSection1WebCommand(ContactUsPaths.ContactUsHomePath)
                },
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Claims,
                    CtaText = PhoneNumberStrings.BellalinPlusHomeClaimsNumber,
                    PhoneNumber = PhoneNumberStrings.BellalinPlusHomeClaimsNumber,
                    CallToActionCommand = GetSection2CallCommand(),
                    DetailHeader = StringResources.Claims.ClaimsStrings.CallUsTimesWithOnlineHelpPrompt,
                    DetailHeaderBoldSubstringText = StringResources.Claims.ClaimsStrings.CallUsTimesWithOnlineHelpPromptBoldSection
                });
        }

        /// <summary>
        /// Web contact through the home path in the first section, and the home claims line with
        /// the emphasised header in the second.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetHomeContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    CtaText = SupportStrings.ContactUsOnline,
                    CallToActionCommand = GetSection1WebCommand(ContactUsPaths.ContactUsHomePath)
                },
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Claims,
                    CtaText = PhoneNumberStrings.HomeClaimsNumber,
                    PhoneNumber = PhoneNumberStrings.HomeClaimsNumber,
                    CallToActionCommand = GetSection2CallCommand(),
                    DetailHeader = StringResources.Claims.ClaimsStrings.CallUsTimesWithOnlineHelpPrompt,
                    DetailHeaderBoldSubstringText = StringResources.Claims.ClaimsStrings.CallUsTimesWithOnlineHelpPromptBoldSection
                });
        }

        /// <summary>
        /// The first section builds email text from EmailAddressStrings.HnwEmailAddress and sets
        /// the same address as the linked text for the email command. The second section uses
        /// 24-hour wording with no opening days or times.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetDistinctHomeContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.DistinctHomeTimes,
                    DetailText3 = GetFormattedEmailMessage(EmailAddressStrings.HnwEmailAddress),
                    DetailText3LinkedSubstringText = EmailAddressStrings.HnwEmailAddress,
                    CtaText = PhoneNumberStrings.DistinctHomeFurtherDetailsNumber,
                    PhoneNumber = PhoneNumberStrings.DistinctHomeFurtherDetailsNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Claims,
                    DetailHeader = SupportStrings.LinesOpen24Hours,
                    CtaText = PhoneNumberStrings.MotorClaimsNumber,
                    PhoneNumber = PhoneNumberStrings.MotorClaimsNumber,
                    CallToActionCommand = GetSection2CallCommand()
                });
        }

        /// <summary>
        /// Both sections are phone sections with weekday opening days; they differ only in times
        /// and number.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetIncomeProtectionContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.IncomeProtectionEnquiryTimes,
                    CtaText = PhoneNumberStrings.IncomeProtectionProductDetailHelpNumber,
                    PhoneNumber = PhoneNumberStrings.IncomeProtectionProductDetailHelpNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Claims,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.IncomeProtectionClaimsTimes,
                    CtaText = PhoneNumberStrings.IncomeProtectionClaimsNumber,
                    PhoneNumber = PhoneNumberStrings.IncomeProtectionClaimsNumber,
                    CallToActionCommand = GetSection2CallCommand()
                });
        }

        /// <summary>
        /// The second section is an empty record, so the claims half of the screen binds to nulls
        /// and a null command.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetPrivateMedicalContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.ClosedSundayShortFridayOpeningDays,
                    DetailText2 = SupportStrings.PrivateMedicalEnquiryTimes,
                    DetailText3 = GetFormattedEmailMessage(EmailAddressStrings.PrivateMedicalEmailAddress),
                    DetailText3LinkedSubstringText = EmailAddressStrings.PrivateMedicalEmailAddress,
                    CtaText = PhoneNumberStrings.PrivateMedicalProductDetailHelpNumber,
                    PhoneNumber = PhoneNumberStrings.PrivateMedicalProductDetailHelpNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection());
        }

        /// <summary>
        /// DetailText3 here is plain opening-hours text rather than a formatted email line, and no
        /// linked text is set.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetCorporateMedicalContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.IncludingBankHolidaysOpeningDays,
                    DetailText2 = SupportStrings.CorporateMedicalEnquiryTimes,
                    DetailText3 = SupportStrings.OpeningHoursMayVary,
                    CtaText = PhoneNumberStrings.CorporateMedicalProductDetailHelpNumber,
                    PhoneNumber = PhoneNumberStrings.CorporateMedicalProductDetailHelpNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection());
        }

        /// <summary>
        /// Both sections are present. The claims section uses DetailText3 for an out-of-hours
        /// message rather than an email line.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetLifeContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.ClosedSundayOpeningDays,
                    DetailText2 = SupportStrings.LifeAndCriticalIllnessEnquiryTimes,
                    DetailText3 = GetFormattedEmailMessage(EmailAddressStrings.ContactUsEmailAddress),
                    DetailText3LinkedSubstringText = EmailAddressStrings.ContactUsEmailAddress,
                    CtaText = PhoneNumberStrings.ProtectionProductDetailHelpNumber,
                    PhoneNumber = PhoneNumberStrings.ProtectionProductDetailHelpNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Claims,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.LifeClaimsTimes,
                    DetailText3 = SupportStrings.LeaveAMessageOutsideOpeningHours,
                    CtaText = PhoneNumberStrings.LifeAndCriticalIllnessClaimsNumber,
                    PhoneNumber = PhoneNumberStrings.LifeAndCriticalIllnessClaimsNumber,
                    CallToActionCommand = GetSection2CallCommand()
                });
        }

        /// <summary>
        /// Dials the general enquiries number, and the second section is empty.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetPensionContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.StandardOpeningDays,
                    DetailText2 = SupportStrings.PensionEnquiryTimes,
                    CtaText = PhoneNumberStrings.GeneralEnquiries,
                    PhoneNumber = PhoneNumberStrings.GeneralEnquiries,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection());
        }

        /// <summary>
        /// A single phone section with weekday days; the second section is empty.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetIncomeDrawdownContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.IncomeDrawdownEnquiriesTimes,
                    CtaText = PhoneNumberStrings.IncomeDrawdownProductDetailHelpNumber,
                    PhoneNumber = PhoneNumberStrings.IncomeDrawdownProductDetailHelpNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection());
        }

        /// <summary>
        /// A single phone section with an email line whose address is also the linked text.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetEquityReleaseContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.EquityReleaseEnquiriesTimes,
                    DetailText3 = GetFormattedEmailMessage(EmailAddressStrings.EquityReleaseEmailAddress),
                    DetailText3LinkedSubstringText = EmailAddressStrings.EquityReleaseEmailAddress,
                    CtaText = PhoneNumberStrings.EquityReleaseProductDetailHelpNumber,
                    PhoneNumber = PhoneNumberStrings.EquityReleaseProductDetailHelpNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection());
        }

        /// <summary>
        /// A single phone section with weekday days; the second section is empty.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetInvestmentPortfolioContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.InvestmentPortfolioEnquiryTimes,
                    CtaText = PhoneNumberStrings.InvestmentPortfolioProductDetailNumber,
                    PhoneNumber = PhoneNumberStrings.InvestmentPortfolioProductDetailNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection());
        }

        /// <summary>
        /// A single phone section using the closed-Sunday opening days.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetInvestmentBondContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.ClosedSundayOpeningDays,
                    DetailText2 = SupportStrings.InvestmentBondEnquiryTimes,
                    CtaText = PhoneNumberStrings.InvestmentBondProductDetailHelpNumber,
                    PhoneNumber = PhoneNumberStrings.InvestmentBondProductDetailHelpNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection());
        }

        /// <summary>
        /// Both sections use weekday days and general enquiry times, each with its own
        /// product-specific number.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetPersonalAccidentContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.GeneralEnquiriesTimes,
                    CtaText = PhoneNumberStrings.PersonalAccidentProductDetailHelpNumber,
                    PhoneNumber = PhoneNumberStrings.PersonalAccidentProductDetailHelpNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Claims,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.GeneralEnquiriesTimes,
                    CtaText = PhoneNumberStrings.PersonalAccidentClaimsNumber,
                    PhoneNumber = PhoneNumberStrings.PersonalAccidentClaimsNumber,
                    CallToActionCommand = GetSection2CallCommand()
                });
        }

        /// <summary>
        /// Shares the pension days, times and general enquiries number, and adds an email line
        /// linked to the UK contact address.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetAnnuityContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.StandardOpeningDays,
                    DetailText2 = SupportStrings.PensionEnquiryTimes,
                    DetailText3 = GetFormattedEmailMessage(EmailAddressStrings.UkContactUsEmailAddress),
                    DetailText3LinkedSubstringText = EmailAddressStrings.UkContactUsEmailAddress,
                    CtaText = PhoneNumberStrings.GeneralEnquiries,
                    PhoneNumber = PhoneNumberStrings.GeneralEnquiries,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection());
        }

        /// <summary>
        /// Both sections use closed-Sunday days, with separate enquiry and claims times and
        /// numbers.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetPetContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.ClosedSundayOpeningDays,
                    DetailText2 = SupportStrings.PetEnquiryTimes,
                    CtaText = PhoneNumberStrings.PetProductDetailHelpNumber,
                    PhoneNumber = PhoneNumberStrings.PetProductDetailHelpNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Claims,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.ClosedSundayOpeningDays,
                    DetailText2 = SupportStrings.PetClaimsTimes,
                    CtaText = PhoneNumberStrings.PetClaimsNumber,
                    PhoneNumber = PhoneNumberStrings.PetClaimsNumber,
                    CallToActionCommand = GetSection2CallCommand()
                });
        }

        /// <summary>
        /// The first section has an email line linked to the same address as the other distinct
        /// entry. The claims section uses 24-hour wording.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetDistinctMotorContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.DistinctMotorEnquiryTimes,
                    DetailText3 = GetFormattedEmailMessage(EmailAddressStrings.HnwEmailAddress),
                    DetailText3LinkedSubstringText = EmailAddressStrings.HnwEmailAddress,
                    CtaText = PhoneNumberStrings.DistinctMotorProductDetailHelpNumber,
                    PhoneNumber = PhoneNumberStrings.DistinctMotorProductDetailHelpNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Claims,
                    DetailHeader = SupportStrings.LinesOpen24Hours,
                    CtaText = PhoneNumberStrings.DistinctMotorClaimsNumber,
                    PhoneNumber = PhoneNumberStrings.DistinctMotorClaimsNumber,
                    CallToActionCommand = GetSection2CallCommand()
                });
        }

        /// <summary>
        /// Sets DetailText3 without DetailText1 or DetailText2, so the first section shows only a
        /// 24-hour header, an email line and the number.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetMotorcycleContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.ManageYourPolicy,
                    DetailHeader = SupportStrings.LinesOpen24Hours,
                    CtaText = PhoneNumberStrings.MotorcycleProductDetailHelpNumber,
                    PhoneNumber = PhoneNumberStrings.MotorcycleProductDetailHelpNumber,
                    DetailText3 = GetFormattedEmailMessage(EmailAddressStrings.UkDiSupportEmailAddress),
                    DetailText3LinkedSubstringText = EmailAddressStrings.UkDiSupportEmailAddress,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection());
        }

        /// <summary>
        /// Fallback for names absent from the lookup. Its titles are UK and overseas rather than
        /// manage and claims, which matches the UK and overseas suffixes the call commands report
        /// when the page tag ends with the general suffix.
        /// </summary>
        private Tuple<ContactUsDetailSection, ContactUsDetailSection> GetGeneralEnquiriesContactDetails()
        {
            return new Tuple<ContactUsDetailSection, ContactUsDetailSection>(
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Uk,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.GeneralEnquiriesTimes,
                    CtaText = PhoneNumberStrings.UkGeneralEnquiriesNumber,
                    PhoneNumber = PhoneNumberStrings.UkGeneralEnquiriesNumber,
                    CallToActionCommand = GetSection1CallCommand()
                },
                new ContactUsDetailSection
                {
                    Title = SupportStrings.Overseas,
                    DetailHeader = SupportStrings.LinesOpen,
                    DetailText1 = SupportStrings.WeekdayOpeningDays,
                    DetailText2 = SupportStrings.GeneralEnquiriesTimes,
                    CtaText = PhoneNumberStrings.OverseasGeneralEnquiriesNumber,
                    PhoneNumber = PhoneNumberStrings.OverseasGeneralEnquiriesNumber,
                    CallToActionCommand = GetSection2CallCommand()
                });
        }

        /// <summary>
        /// Returns a new command on each call, so every call section holds its own instance. When
        /// run, it reports a user action and asks the dialer to call the first section. Example: on
        /// the general page the report is the tag, a pipe and the UK-number suffix; on any other
        /// page the manage-policy suffix is used.
        /// </summary>
        private IAsyncCommand GetSection1CallCommand()
        {
            Task CallCommand()
            {
                // An ordinal EndsWith on the page tag is the only test for whether this is the
                // general-enquiries page.
                var ctaText = _pageTag.EndsWith(StringResources.Analytics.SupportTags.ContactUsDetailsGeneralTagSuffix, StringComparison.Ordinal) ?
                    StringResources.Analytics.SupportTags.UkNumberCtaSuffix : StringResources.Analytics.SupportTags.ManagePolicyCtaSuffix;
                AnalyticsTracker.ReportUserAction($"{_pageTag}|{ctaText}");
                // _displayData is read at run time, so the number comes from the pair currently
                // displayed, not from the pair that was being built when this command was created.
                if (_displayData != null)
                {
                    // Dials CtaText rather than PhoneNumber. Every call section built here sets
                    // both to the same number, so they must be changed together or the displayed
                    // and dialled numbers diverge.
                    _phoneDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = _displayData.Item1.CtaText });
                }

                return Task.CompletedTask;
            }

            return new NonMvvmCrossAsyncCommand(CallCommand);
        }

        /// <summary>
        /// Builds the web action for a relative path. The path is captured now, while the base URL,
        /// page tag and services are read each time the command runs.
        /// </summary>
        private IAsyncCommand GetSection1WebCommand(string path)
        {
            async Task WebCommand()
            {
                AnalyticsTracker.ReportUserAction($"{_pageTag}|{StringResources.Analytics.SupportTags.ContactOnlineCtaSuffix}");
                // Joins the configured base URL with the relative path to form an absolute URI.
                var absoluteBellalinUri = UriConcatenator.CreateUri(_appConfig.BellalinBaseUrl, path);
                // Requests an unauthenticated journey for that URI; when the result is null,
                // nothing is opened.
                var journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(absoluteBellalinUri.ToString());
                if (journeyUri != null)
                {
                    _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
                }
            }

            return new NonMvvmCrossAsyncCommand(WebCommand);
        }

        /// <summary>
        /// Handler behind the first section's email link. It reports the tap before checking
        /// whether email can be sent, so a tap is counted in either case.
        /// </summary>
        private Task Section1DetailText3LinkedSubstringTextTapped()
        {
            AnalyticsTracker.ReportUserAction($"{_pageTag}|{StringResources.Analytics.SupportTags.EmailLinkTappedSuffix}");
            if (_emailComposer.CanSendEmail)
            {
                // Strips any mailto: prefix. The ?. yields null when the section has no linked
                // text.
                var stringEmailAddress = _displayData.Item1.DetailText3LinkedSubstringText?.Replace(MailToPrefix, string.Empty);
                var emailAddresses = new[] { stringEmailAddress };

                // Builds an email with that single recipient and sets no other fields here.
                var email = new Email.Builder(emailAddresses).Build();

                _emailComposer.ComposeEmail(email);
            }
            else
            {
                // Used when the device cannot send email: an alert with one OK button whose
                // command is null.
                SimplePopupPresenter.ShowAlert(new AlertViewModel
                {
                    Message = SupportStrings.SendEmailUnavailable,
                    NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
                });
            }

            // All the work above is synchronous, so a completed task is returned.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Mirrors the first-section call command for the second section. It reports the overseas
        /// suffix on the general page and the claims suffix elsewhere, then dials Item2.CtaText.
        /// </summary>
        private IAsyncCommand GetSection2CallCommand()
        {
            Task CallCommand()
            {
                var ctaText = _pageTag.EndsWith(StringResources.Analytics.SupportTags.ContactUsDetailsGeneralTagSuffix, StringComparison.Ordinal) ?
                    StringResources.Analytics.SupportTags.OverseasNumberCtaSuffix : StringResources.Analytics.SupportTags.ClaimsCtaSuffix;
                AnalyticsTracker.ReportUserAction($"{_pageTag}|{ctaText}");
                if (_displayData != null)
                {
                    _phoneDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = _displayData.Item2.CtaText });
                }

                return Task.CompletedTask;
            }

            return new NonMvvmCrossAsyncCommand(CallCommand);
        }

        /// <summary>
        /// The phone number replaces the placeholder in the tablet format; a null number is
        /// substituted as an empty string.
        /// </summary>
        private string GetTabletContactString(string phoneNumber) => string.Format(SupportStrings.TabletContactUsFormat, phoneNumber);

        /// <summary>
        /// Fills the email-us format with the address. Callers also set the same address separately
        /// as DetailText3LinkedSubstringText, which is the value the email command reads.
        /// </summary>
        private string GetFormattedEmailMessage(string emailAddress) => string.Format(SupportStrings.EmailUsAtFormat, emailAddress);

        /// <summary>
        /// A mutable holder for one half of the screen. Properties left unset stay null, and the
        /// view model's Section properties pass them through unchanged.
        /// </summary>
        private sealed class ContactUsDetailSection
        {
            public string Title { get; set; }

            /// <summary>
            /// Visible button text; for call sections it is also the number the dialer receives.
            /// </summary>
            public string CtaText { get; set; }

            /// <summary>
            /// Used for the tablet contact text only, not for dialling.
            /// </summary>
            public string PhoneNumber { get; set; }

            /// <summary>
            /// Created when the lookup is built and exposed unchanged as the section's CTA action.
            /// </summary>
            public IAsyncCommand CallToActionCommand { get; set; }

            public string DetailHeader { get; set; }

            /// <summary>
            /// The part of DetailHeader to emphasise; only motor and home style entries set it.
            /// </summary>
            public string DetailHeaderBoldSubstringText { get; set; }

            public string DetailText1 { get; set; }

            public string DetailText2 { get; set; }

            public string DetailText3 { get; set; }

            /// <summary>
            /// The address the email command strips of mailto: and uses as the sole recipient.
            /// </summary>
            public string DetailText3LinkedSubstringText { get; set; }
        }
    }
}
