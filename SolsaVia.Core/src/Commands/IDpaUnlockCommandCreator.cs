/*
 * Declares two DPA unlock command factories that both take a product's additional-data dictionary.
 * One returns a plain command that works through an IWebNavigator. The other returns a
 * string-parameter command built with DpaUnlockNavigationData.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.ViewModels.NavigationData;

namespace SolsaVia.Core.Commands
{
    public interface IDpaUnlockCommandCreator
    {
        IAsyncCommand CreateDpaUnlockPolicyWithQuestionsCommand(IDictionary<string, object> productAdditionalData, IWebNavigator webNavigator);
        IAsyncCommand<string> CreateDpaUnlockOnwardJourneyCommand(IDictionary<string, object> productAdditionalData, DpaUnlockNavigationData navigationData);
    }
}
