/*
 * Builds the FAQ content for a support screen and reports analytics whenever a question is opened
 * or an inline link is followed. When the view initializes, it reports the page state and fills
 * FaqSections. It always adds three fixed sections, then adds a biometric section whose questions
 * depend on whether the device reports iOS or Android. Every question carries a TitleClicked
 * action that reports its own analytics tag. The last biometric question also carries two link
 * commands: one opens the terms-of-use screen, and the other resolves a web journey for the
 * privacy policy and opens it inside the app.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Presentation.ExpandableText;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Terms;

namespace SolsaVia.Core.ViewModels.Support
{
    public class AppFaqsViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Opens the journey URI that NavigateToUrl resolves; no other method here uses it.
        /// </summary>
        private readonly IUriComponent _uriComponent;
        /// <summary>
        /// Read on each CreateFaqSections call to choose which biometric questions are shown.
        /// </summary>
        private readonly IDeviceInfo _deviceInfo;
        /// <summary>
        /// Turns an absolute web URL into a journey URI, which may come back null.
        /// </summary>
        private readonly IWebDeepLinkJourneyBehavior _webJourneyBehavior;
        /// <summary>
        /// Supplies BellalinBaseUrl, which relative support paths are combined with in
        /// NavigateToUrl.
        /// </summary>
        private readonly AppConfiguration _appConfig;

        /// <summary>
        /// Stays null until ViewIsInitializing runs, and is replaced with a newly built list each
        /// time that method runs.
        /// </summary>
        public IList<ExpandableTextSectionViewModel> FaqSections { get; private set; }

        public AppFaqsViewModel(
            IAnalyticsTracker analyticsTracker,
            IUriComponent uriComponent,
            IDeviceInfo deviceInfo,
            IWebDeepLinkJourneyBehavior webJourneyBehavior,
            AppConfiguration appConfig) : base(analyticsTracker)
        {
            _uriComponent = uriComponent;
            _deviceInfo = deviceInfo;
            _webJourneyBehavior = webJourneyBehavior;
            _appConfig = appConfig;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // The page state is reported before the sections are built, so it is sent even if
            // building fails.
            AnalyticsTracker.ReportAppState(SupportTags.AppFaqsPageTag);

            // Each call creates new section, item and command instances, so state held on the
            // previous items is not carried over.
            FaqSections = CreateFaqSections();
        }

        private IList<ExpandableTextSectionViewModel> CreateFaqSections()
        {
            // The first three sections are the same on every platform and keep this order; a
            // biometric section, if any, is appended after them.
            var sections = new List<ExpandableTextSectionViewModel>
            {
                new ExpandableTextSectionViewModel
                {
                    Title = AppFaqsStrings.UsingTheAppTitle,
                    ExpandableTextItems = CreateUsingTheAppFaqs()
                },
                new ExpandableTextSectionViewModel
                {
                    Title = AppFaqsStrings.PolicyInformationTitle,
                    ExpandableTextItems = CreatePolicyInformationFaqs()
                },
                new ExpandableTextSectionViewModel
                {
                    Title = AppFaqsStrings.SecurityTitle,
                    ExpandableTextItems = CreateSecurityFaqs()
                }
            };

            // On iOS or Android the result has four sections; on any other platform value, no
            // branch matches and only the three fixed sections are returned.
            if (_deviceInfo.Platform == Platform.iOS)
            {
                // Both platform branches use the same section title; only the item list differs,
                // here CreateTouchIdFaqs.
                var biometricSection = new ExpandableTextSectionViewModel
                {
                    Title = AppFaqsStrings.BiometricAuthenticationTitle,
                    ExpandableTextItems = CreateTouchIdFaqs()
                };

                sections.Add(biometricSection);
            }
            else if (_deviceInfo.Platform == Platform.Android)
            {
                // Android uses the same title as iOS but builds its items with
                // CreateFingerprintAuthenticationFaqs.
                var fingerprintSection = new ExpandableTextSectionViewModel
                {
                    Title = AppFaqsStrings.BiometricAuthenticationTitle,
                    ExpandableTextItems = CreateFingerprintAuthenticationFaqs()
                };

                sections.Add(fingerprintSection);
            }

            return sections;
        }

        /// <summary>
        /// Each lambda captures a fixed tag, so tapping a question reports that question's tag
        /// through QuestionTapped and nothing else.
        /// </summary>
        private IList<ExpandableTextViewModel> CreateUsingTheAppFaqs() => new List<ExpandableTextViewModel>
        {
            CreateExpandableTextViewModel(AppFaqsStrings.InTheAppQuestion,
                                          AppFaqsStrings.InTheAppAnswer,
                                          () => QuestionTapped(AppFaqsTags.InTheAppQuestionTag)),
            CreateExpandableTextViewModel(AppFaqsStrings.NotConnectedToInternetQuestion,
                                          AppFaqsStrings.NotConnectedToInternetAnswer,
                                          () => QuestionTapped(AppFaqsTags.NotConnectedToInternetQuestionTag))
        };

        private IList<ExpandableTextViewModel> CreatePolicyInformationFaqs() => new List<ExpandableTextViewModel>
        {
            CreateExpandableTextViewModel(AppFaqsStrings.CannotFindPolicyQuestion,
                                          AppFaqsStrings.CannotFindPolicyAnswer,
                                          () => QuestionTapped(AppFaqsTags.CannotFindPolicyQuestionTapped)),
            CreateExpandableTextViewModel(AppFaqsStrings.PoliciesAvailableOnAppQuestion,
                                          AppFaqsStrings.PoliciesAvailableOnAppAnswer,
                                          () => QuestionTapped(AppFaqsTags.PoliciesAvailableOnAppQuestionTapped)),
            CreateExpandableTextViewModel(AppFaqsStrings.RenewPoliciesQuestion,
                                          AppFaqsStrings.RenewPoliciesAnswer,
                                          () => QuestionTapped(AppFaqsTags.RenewPoliciesQuestionTapped)),
            CreateExpandableTextViewModel(AppFaqsStrings.MakeChangeToPoliciesQuestion,
                                          AppFaqsStrings.MakeChangeToPoliciesAnswer,
                                          () => QuestionTapped(AppFaqsTags.MakeChangeToPoliciesQuestionTapped))
        };

        private IList<ExpandableTextViewModel> CreateSecurityFaqs() => new List<ExpandableTextViewModel>
        {
            CreateExpandableTextViewModel(AppFaqsStrings.AppTimeoutQuestion,
                                          AppFaqsStrings.AppTimeoutAnswer,
                                          () => QuestionTapped(AppFaqsTags.AppTimeoutQuestionTapped)),
            CreateExpandableTextViewModel(AppFaqsStrings.ShareAppOtherUsersQuestion,
                                          AppFaqsStrings.ShareAppOtherUsersAnswer,
                                          () => QuestionTapped(AppFaqsTags.ShareAppOtherUsersQuestionTapped)),
        };

        /// <summary>
        /// Has five items: four iOS-worded questions, then the shared stored-in-app item with
        /// links; the not-recognised question text and tag are the same ones the Android list uses.
        /// </summary>
        private IList<ExpandableTextViewModel> CreateTouchIdFaqs() => new List<ExpandableTextViewModel>
        {
            CreateExpandableTextViewModel(AppFaqsStrings.TurnOnBiometricsQuestioniOS,
                                          AppFaqsStrings.TurnOnBiometricsAnsweriOS,
                                          () => QuestionTapped(AppFaqsTags.TurnOnTouchIdQuestionTapped)),
            CreateExpandableTextViewModel(AppFaqsStrings.BiometricsNotRecognisedQuestion,
                                          AppFaqsStrings.BiometricsNotRecognisedAnswer,
                                          () => QuestionTapped(AppFaqsTags.FingerprintNotRecognisedQuestionTapped)),
            CreateExpandableTextViewModel(AppFaqsStrings.OtherPeoplesBiometricsQuestioniOS,
                                          AppFaqsStrings.OtherPeoplesBiometricsAnsweriOS,
                                          () => QuestionTapped(AppFaqsTags.OtherPeoplesFingerprintsQuestionTapped)),
            CreateExpandableTextViewModel(AppFaqsStrings.HowToDisableBiometricsQuestioniOS,
                                          AppFaqsStrings.HowToDisableBiometricsAnsweriOS,
                                          () => QuestionTapped(AppFaqsTags.HowToDisableTouchIdQuestionTapped)),
            CreateFingerprintStoredInAppViewModel()
        };

        /// <summary>
        /// Mirrors the iOS list item for item (five in total), swapping in Android wording and
        /// fingerprint tags; the not-recognised entry and the final linked item are shared.
        /// </summary>
        private IList<ExpandableTextViewModel> CreateFingerprintAuthenticationFaqs() => new List<ExpandableTextViewModel>
        {
            CreateExpandableTextViewModel(AppFaqsStrings.TurnOnBiometricsQuestionDroid,
                                          AppFaqsStrings.TurnOnBiometricsAnswerDroid,
                                          () => QuestionTapped(AppFaqsTags.TurnOnFingerprintQuestionTapped)),
            CreateExpandableTextViewModel(AppFaqsStrings.BiometricsNotRecognisedQuestion,
                                          AppFaqsStrings.BiometricsNotRecognisedAnswer,
                                          () => QuestionTapped(AppFaqsTags.FingerprintNotRecognisedQuestionTapped)),
            CreateExpandableTextViewModel(AppFaqsStrings.OtherPeoplesBiometricsQuestionDroid,
                                          AppFaqsStrings.OtherPeoplesBiometricsAnswerDroid,
                                          () => QuestionTapped(AppFaqsTags.OtherPeoplesFingerprintsQuestionTapped)),
            CreateExpandableTextViewModel(AppFaqsStrings.HowToDisableBiometricsQuestionDroid,
                                          AppFaqsStrings.HowToDisableBiometricsAnswerDroid,
                                          () => QuestionTapped(AppFaqsTags.HowToDisableFingerprintQuestionTapped)),
            CreateFingerprintStoredInAppViewModel()
        };

        /// <summary>
        /// Called once by each platform list, and each call creates a fresh item with its own pair
        /// of commands.
        /// </summary>
        private ExpandableTextViewModel CreateFingerprintStoredInAppViewModel()
        {
            var expandableTextViewModel =
                CreateExpandableTextViewModel(AppFaqsStrings.BiometricsStoredInAppQuestion,
                                              AppFaqsStrings.BiometricsStoredInAppAnswer,
                                              () => QuestionTapped(AppFaqsTags.FingerprintStoredInAppQuestionTapped));

            // Each pair links a resource string with a command: the first entry opens the terms of
            // use, the second opens the privacy-policy journey.
            expandableTextViewModel.LinksWithCommands =
                new List<KeyValuePair<string, IAsyncCommand>>()
                {
                    new KeyValuePair<string, IAsyncCommand>(AppFaqsStrings.BiometricsStoredInAppDeepLinkOne,
                                                            new NonMvvmCrossAsyncCommand(FingerprintStoredInAppDeepLinkOneClicked)),
                    new KeyValuePair<string, IAsyncCommand>(AppFaqsStrings.BiometricsStoredInAppDeepLinkTwo,
                                                            new NonMvvmCrossAsyncCommand(FingerprintStoredInAppDeepLinkTwoClicked))
                };

            return expandableTextViewModel;
        }

        /// <summary>
        /// Sets only the title, detail and tap action; any other property, such as
        /// LinksWithCommands, keeps its default unless the caller sets it afterwards.
        /// </summary>
        private ExpandableTextViewModel CreateExpandableTextViewModel(string title, string detail, Action titleClickedAction) => new ExpandableTextViewModel
        {
            Title = title,
            Detail = detail,
            TitleClicked = titleClickedAction
        };

        /// <summary>
        /// The single sink for question taps; each TitleClicked closure passes it a constant tag.
        /// </summary>
        private void QuestionTapped(string tag) => AnalyticsTracker.ReportUserAction(tag);

        /// <summary>
        /// Navigation is called synchronously, and the method returns an already completed task so
        /// it fits the Task-returning delegate that NonMvvmCrossAsyncCommand takes.
        /// </summary>
        private Task FingerprintStoredInAppDeepLinkOneClicked()
        {
            AnalyticsTracker.ReportUserAction(AppFaqsTags.FingerprintStoredInAppTermsOfUseTapped);
            SimpleNavigator.NavigateTo<TermsOfUseViewModel>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the privacy-policy page as a web journey, using its own analytics tag.
        /// </summary>
        private async Task FingerprintStoredInAppDeepLinkTwoClicked()
        {
            await NavigateToUrl(SupportPaths.PrivacyPolicyPath, AppFaqsTags.FingerprintStoredInAppPrivacyPolicyTapped);
        }

        private async Task NavigateToUrl(string relativePath, string actionTag)
        {
            // The tap is reported before any URL work, so it is counted even if no journey URI
            // comes back.
            AnalyticsTracker.ReportUserAction(actionTag);
            // Example: a path such as "/privacy" is combined with BellalinBaseUrl to give an
            // absolute URI for the web journey.
            var url = new UrlBuilder()
                .WithPath(relativePath)
                .Build(_appConfig.BellalinBaseUrl)
                .AbsoluteUri;

            // The journey lookup is awaited, so the command stays in progress until the lookup
            // finishes.
            Uri journeyUri = await _webJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);

            // When the behavior returns null, nothing opens and no message is shown; the method
            // simply ends.
            if (journeyUri != null)
            {
                _uriComponent.InvokeUriInternally(journeyUri);
            }
        }
    }
}
