/*
 * Backs a detail screen that shows an illustration loaded from the content server and a contact-us
 * command. The constructor only stores its dependencies. SetUp fills Icon and ContactUsCommand, so
 * both stay null until SetUp has been called.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Commands.Authentication;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Account
{
    public class PortcullisDetectedDetailViewModel : BaseViewModel
    {
        private const string PortcullisDetectedDetailImagePath      = "shared/mobile/solsavia/maintenance-illustration.png";

        private readonly IPortcullisDetectedDetailCommandCreator _commandCreator;
        private readonly ServerConfiguration _serverConfig;
        private readonly IWebNavigator                           _webNavigator;

        public ImageData Icon { get; private set; }

        public IAsyncCommand ContactUsCommand { get; private set; }

        public PortcullisDetectedDetailViewModel(IPortcullisDetectedDetailCommandCreator commandCreator, 
            ServerConfiguration serverConfig,
            IWebNavigator webNavigator)
        {
            _commandCreator = commandCreator;
            _serverConfig = serverConfig;
            _webNavigator = webNavigator;
        }

        public void SetUp()
        {
            // The fixed relative image path is joined onto the content base URL; the absolute URI
            // string becomes a remote image source.
            Icon = new ImageData(ImageSource.Remote, (UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl, PortcullisDetectedDetailImagePath)).AbsoluteUri);

            // The command creator builds the contact command from the web navigator and the
            // analytics tag it reports.
            ContactUsCommand = _commandCreator.CreateOnlineCommand(_webNavigator, PortcullisTags.OnwardJourneyActionTag);
        }
    }
}
