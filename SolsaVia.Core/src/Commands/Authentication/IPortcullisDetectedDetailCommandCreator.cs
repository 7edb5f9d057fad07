/*
 * Declares one factory method that builds an IAsyncCommand from an IWebNavigator and a string tag.
 * The navigator is passed in with each call, not through a property.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Login;
using Bellalin.Mobile.Models.Origins;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.NavigationData.Origins;
using SolsaVia.Core.Constants;
using SolsaVia.Core.Converter.Support;
using SolsaVia.Core.Support.Analytics;
using SolsaVia.Core.ViewModels.Products.Command;
using MvvmCross;

namespace SolsaVia.Core.Commands.Authentication
{
    public interface IPortcullisDetectedDetailCommandCreator
    {
        IAsyncCommand CreateOnlineCommand(IWebNavigator webNavigator, string tag);
    }
}
