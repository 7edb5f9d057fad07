/*
 * Fills the activation result screen from a navigation context read at initialization. A success
 * or failure outcome picks the title, description and button text, plus a remote image built from
 * the content base URL. The chosen button text is then wrapped in a primary-style action whose
 * command calls Continue. An outcome other than the two handled cases leaves the texts and image
 * null, but the action is still created, with a null label.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.NavigationData;

namespace SolsaVia.Core.ViewModels.MyDrive.Activation
{
    public class MyDriveActivationResultViewModel : BaseSolsaViaViewModel
    {
        private MyDriveActivationResultNavigationData _activationResponseResult;
        private readonly ServerConfiguration _serverConfiguration;
        private const string ImageSuccessUrl = @"/shared/mobile/solsavia/mydrive/Setup_success.png";
        private const string ImageFailedUrl = @"/shared/mobile/solsavia/mydrive/Setup_error.png";

        public MyDriveActivationResultViewModel(
            IAnalyticsTracker analyticsTracker,
            ServerConfiguration serverConfig)
            : base(analyticsTracker)
        {
            _serverConfiguration = serverConfig;
        }

        public string Title { get; private set; }
        public string ActionButtonText { get; private set; }
        public ElementActionViewModel ContinueActionViewModel { get; private set; }
        public string Description { get; private set; }
        public ImageData MainImage { get; private set; }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // ResponseResult is read from this value without a null check, so the navigation
            // context must be supplied before the view initializes.
            _activationResponseResult = GetNavigationContext<MyDriveActivationResultNavigationData>();

            // Only Success and Failed are handled. Any other value leaves Title, Description,
            // ActionButtonText and MainImage unset.
            switch (_activationResponseResult.ResponseResult)
            {
                case MyDriveActivationResponseResult.Success:
                    Title = MyDriveStrings.ActivationResultSuccessTitle;
                    Description = MyDriveStrings.ActivationResultSuccessDescription;
                    ActionButtonText = MyDriveStrings.ActivationResultSuccessButtonText;
                    MainImage = new ImageData(
                        ImageSource.Remote,
                        UriConcatenator.CreateUri(_serverConfiguration.ContentBaseUrl, ImageSuccessUrl).AbsoluteUri
                    );
                    break;
                case MyDriveActivationResponseResult.Failed:
                    Title = MyDriveStrings.ActivationResultErrorTitle;
                    Description = MyDriveStrings.ActivationResultErrorDescription;
                    ActionButtonText = MyDriveStrings.ActivationResultErrorButtonText;
                    MainImage = new ImageData(
                        ImageSource.Remote,
                        UriConcatenator.CreateUri(_serverConfiguration.ContentBaseUrl, ImageFailedUrl).AbsoluteUri
                    );
                    break;
            }

            // Created after the switch so that it takes whichever ActionButtonText was chosen. The
            // same text is also set as the action's DataContext.
            ContinueActionViewModel = new ElementActionViewModel(
                new NonMvvmCrossAsyncCommand<string>(Continue),
                CallToActionStyleType.Primary,
                ActionButtonText
            ) { DataContext = ActionButtonText };
        }

        private Task Continue(string parameter)
        {
            return Task.CompletedTask;
        }
    }
}
