/*
 * Builds the holding screen's header image when the view initializes, by joining the configured
 * content base URL with a fixed image path. HeaderImage stays null until then.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.MyDrive.Activation
{
    public class MyDriveActivationHoldingViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Starts with a slash and is joined to ContentBaseUrl through UriConcatenator.
        /// </summary>
        private const string ImageUrl = @"/shared/mobile/solsavia/mydrive/Holding_screen.png";
        
        private readonly ServerConfiguration _serverConfiguration;

        public MyDriveActivationHoldingViewModel(
            IAnalyticsTracker analyticsTracker,
            ServerConfiguration serverConfiguration)
            : base(analyticsTracker)
        {
            _serverConfiguration = serverConfiguration;
        }

        public ImageData HeaderImage { get; private set; }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // The image is set here, after the base initialization, and not in the constructor. So
            // it exists only once the view lifecycle has started.
            HeaderImage = new ImageData(
                ImageSource.Remote,
                UriConcatenator.CreateUri(_serverConfiguration.ContentBaseUrl, ImageUrl).AbsoluteUri
            );
        }
    }
}
