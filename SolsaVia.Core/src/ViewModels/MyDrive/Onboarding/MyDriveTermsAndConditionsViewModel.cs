/*
 * Drives the terms-and-conditions onboarding page. SetUp builds the header image, a paragraph with
 * three tappable links, an acceptance checkbox and a Get Started button that starts disabled.
 * Ticking the checkbox enables the button through the CheckBoxStateChange handler, which is
 * detached when the view is cleaned up. The button's target is resolved once in SetUp from the
 * highest-priority prerequisite and wrapped so each tap first reports an analytics action. Every
 * other tap handler also reports an analytics action before navigating, popping the page or
 * opening the FAQ link.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Behaviors.MyDrive.Prerequisites;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Commands.MyDrive;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Privacy;
using SolsaVia.Core.ViewModels.Terms;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.MyDrive.Onboarding
{
    public class MyDriveTermsAndConditionsViewModel : BaseSolsaViaViewModel
    {
        private readonly IMyDrivePrerequisiteBehavior _myDrivePrerequisiteBehavior;

        private readonly IMyDrivePrerequisiteCommandCreator _myDrivePrerequisiteCommandCreator;

        private readonly ServerConfiguration _serverConfig;

        private readonly IWebNavigator _webNavigator;

        private ElementCheckBoxViewModel _acceptPermissionsCheckBox;

        private ElementLinksViewModel _findOutMoreBodyWithLinks;

        private ElementActionViewModel _getStartedElementAction;

        private ImageData _headerImage;

        public MyDriveTermsAndConditionsViewModel(IAnalyticsTracker analyticsTracker,
            IMyDrivePrerequisiteCommandCreator myDrivePrerequisiteCommandCreator,
            IMyDrivePrerequisiteBehavior myDrivePrerequisiteBehavior,
            IWebNavigator webNavigator,
            ServerConfiguration serverConfig) : base(analyticsTracker)
        {
            _myDrivePrerequisiteCommandCreator = myDrivePrerequisiteCommandCreator;
            _myDrivePrerequisiteBehavior = myDrivePrerequisiteBehavior;
            _webNavigator = webNavigator;
            _serverConfig = serverConfig;
        }


        public ImageData HeaderImage
        {
            get => _headerImage;
            private set => SetProperty(ref _headerImage, value);
        }
        public ElementLinksViewModel FindOutMoreBodyWithLinks
        {
            get => _findOutMoreBodyWithLinks;
            private set => SetProperty(ref _findOutMoreBodyWithLinks, value);
        }

        public ElementCheckBoxViewModel AcceptPermissionsCheckBox
        {
            get => _acceptPermissionsCheckBox;
            private set => SetProperty(ref _acceptPermissionsCheckBox, value);
        }

        public ElementActionViewModel GetStartedElementAction
        {
            get => _getStartedElementAction;
            private set => SetProperty(ref _getStartedElementAction, value);
        }

        /// <summary>
        /// Builds a new command on every read, so each binding that reads it gets a separate
        /// instance.
        /// </summary>
        public IAsyncCommand CloseAction => new NonMvvmCrossAsyncCommand(CloseButton);

        public async Task SetUp()
        {
            // The header image URI is the configured content base URL joined with a fixed relative
            // path.
            HeaderImage = new ImageData(ImageSource.Uri,
                UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl,
                        MyDriveLinkPaths.TermsAndConditionsImageUrl)
                    .AbsoluteUri);

            // Each key is the link text and each value is the command run when that link is
            // tapped; the links element receives them in this order.
            var links = new List<KeyValuePair<string, IAsyncCommand>>
            {
                new KeyValuePair<string, IAsyncCommand>(
                    MyDriveStrings.OnboardingTermsOfUseLinkText,
                    new NonMvvmCrossAsyncCommand(TermsOfUseCommand)
                ),
                new KeyValuePair<string, IAsyncCommand>(
                    MyDriveStrings.OnboardingPrivacyPolicyLinkText,
                    new NonMvvmCrossAsyncCommand(PrivacyPolicyCommand)
                ),
                new KeyValuePair<string, IAsyncCommand>(
                    MyDriveStrings.OnboardingFaqLinkText,
                    new NonMvvmCrossAsyncCommand(FaqCommand))
            };

            // Combines the find-out-more text with the link commands above; the later positional
            // arguments set the body text style and centre alignment.
            FindOutMoreBodyWithLinks = new ElementLinksViewModel(
                links,
                MyDriveStrings.OnboardingTermsAndConditionsFindOutMore,
                true,
                null,
                ElementTextStyle.MyDriveBodyText,
                null,
                null,
                Alignment.Center);

            // The checkbox label is a links element with no links, only the toggle text.
            AcceptPermissionsCheckBox = new ElementCheckBoxViewModel(
                new ElementLinksViewModel(
                    null,
                    MyDriveStrings.TermsAndConditionsToggleText),
                null);

            // Subscribed before the awaits below, so a tap during them reaches the handler while
            // GetStartedElementAction is still null, which the handler's null check tolerates.
            AcceptPermissionsCheckBox.CheckBoxStateChange += AcceptPermissionsCheckBoxStateChange;

            // The prerequisite is fetched once here, and the navigation command for the button is
            // built from that value.
            MyDrivePrerequisite highestPriorityPrerequisite = await _myDrivePrerequisiteBehavior.GetHighestPriorityPrerequisite();

            var prerequisiteNavCommand = _myDrivePrerequisiteCommandCreator.GetPrerequisiteNavigationCommand(highestPriorityPrerequisite);

            var getStartedCommand = GetStartedCommand(prerequisiteNavCommand);

            // Starts disabled so the user must tick the acceptance checkbox before the command can
            // be triggered.
            GetStartedElementAction = new ElementActionViewModel(
                getStartedCommand,
                CallToActionStyleType.Primary,
                MyDriveStrings.GetStarted)
            {
                Enabled = false
            };
        }

        /// <summary>
        /// Reports the page as an app state each time the view initializes.
        /// </summary>
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(MyDriveTags.TermsAndConditionsPageTag);
        }

        /// <summary>
        /// Unsubscribes before base cleanup so the checkbox's event no longer holds a reference to
        /// this view model. The null check covers cleanup when SetUp never ran.
        /// </summary>
        public override void ViewWillBeCleanedUp()
        {
            if (AcceptPermissionsCheckBox != null)
            {
                AcceptPermissionsCheckBox.CheckBoxStateChange -= AcceptPermissionsCheckBoxStateChange;
            }

            base.ViewWillBeCleanedUp();
        }

        /// <summary>
        /// The event's bool is the new checked state and is copied straight to Enabled; any change
        /// before the button exists is dropped.
        /// </summary>
        private void AcceptPermissionsCheckBoxStateChange(object sender, bool accepted)
        {
            if (GetStartedElementAction != null)
            {
                GetStartedElementAction.Enabled = accepted;
            }
        }

        /// <summary>
        /// Reports the exit tap, then pops this page off the navigation stack.
        /// </summary>
        private Task CloseButton()
        {
            AnalyticsTracker.ReportUserAction(MyDriveTags.TermsAndConditionsExitTapped);

            SimpleNavigator.Pop();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Wraps the prerequisite command so the analytics action is reported before it runs. The
        /// string parameter is passed through unchanged and the inner command's task is awaited.
        /// </summary>
        private IAsyncCommand<string> GetStartedCommand(IAsyncCommand<string> command) => new NonMvvmCrossAsyncCommand<string>(async _ =>
                                                                                                                                {
                                                                                                                                    AnalyticsTracker.ReportUserAction(MyDriveTags.TermsAndConditionsGetStartedTapped);

                                                                                                                                    await command.ExecuteAsync(_);
                                                                                                                                });

        /// <summary>
        /// The privacy and terms links push in-app pages, while the FAQ link opens a URL through
        /// the web navigator.
        /// </summary>
        private Task PrivacyPolicyCommand()
        {
            AnalyticsTracker.ReportUserAction(MyDriveTags.TermsAndConditionsPrivacyPolicyTapped);

            SimpleNavigator.NavigateTo<MyDrivePrivacyNoticeViewModel>();

            return Task.CompletedTask;
        }

        private Task TermsOfUseCommand()
        {
            AnalyticsTracker.ReportUserAction(MyDriveTags.TermsAndConditionsTermsOfUseTapped);

            SimpleNavigator.NavigateTo<MyDriveTermsOfUseViewModel>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the FAQ path as given, without joining it to the content base URL as the header
        /// image is.
        /// </summary>
        private Task FaqCommand()
        {
            AnalyticsTracker.ReportUserAction(MyDriveTags.TermsAndConditionsFaqsTapped);

            _webNavigator.OpenUrlInternally(MyDriveLinkPaths.Faq);

            return Task.CompletedTask;
        }
    }
}
