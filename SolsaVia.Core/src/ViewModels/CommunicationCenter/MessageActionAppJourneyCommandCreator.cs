/*
 * Turns a message action that names a view model into a command that navigates to it. The view
 * model type is looked up by its simple name among the types defined in this assembly. If no type
 * matches, no command is made and the caller receives null. When the command runs, it reports the
 * action tag, reads the navigation data as a JSON object of string pairs, and navigates by type
 * name.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.ViewModels.DisplayData.Messages;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources.Analytics;
using Newtonsoft.Json;
using Bellalin.Mobile.Application.Support.Async.Command;
using System.Collections.Generic;

namespace SolsaVia.Core.ViewModels.CommunicationCenter
{
    public class MessageActionAppJourneyCommandCreator : IMessageActionCommandCreator
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimpleNavigator _simpleNavigator;

        public MessageActionAppJourneyCommandCreator(IAnalyticsTracker analyticsTracker, ISimpleNavigator simpleNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _simpleNavigator = simpleNavigator;
        }

        public IAsyncCommand CreateCommand(MessageAction messageAction)
            => CreateAppJourneyCommand(messageAction);

        private IAsyncCommand CreateAppJourneyCommand(MessageAction messageAction)
        {
            IAsyncCommand asyncCommand = null;

            // Only the assembly that contains this class is searched, so view models defined
            // elsewhere never match.
            var executingAssembly = Assembly.GetExecutingAssembly();
            // The name match is exact and case-sensitive. If two defined types share the simple
            // name, SingleOrDefault throws instead of choosing one.
            var typeInfo = executingAssembly.DefinedTypes
                .SingleOrDefault(x => x.Name.Equals(messageAction.ViewModelName));

            if (typeInfo != null)
            {
                var executeTask = new Func<Task>(() =>
                {
                    ReportTagForAction(messageAction.Tag);
                    // The JSON is parsed when the command runs, not when it is created. A
                    // malformed payload therefore fails on tap rather than at build time.
                    var navigationData = JsonConvert.DeserializeObject<Dictionary<string, string>>(messageAction.NavigationData);
                    // Navigation uses the matched type's name string, not the type object itself.
                    _simpleNavigator.NavigateTo(typeInfo.Name, navigationData);
                    return Task.CompletedTask;
                });
                asyncCommand = new NonMvvmCrossAsyncCommand(executeTask);
            }

            return asyncCommand;
        }

        private void ReportTagForAction(string messageActionTag)
        {
            if (messageActionTag.IsNotNullOrEmpty())
            {
                _analyticsTracker.ReportUserAction(string.Format(CommunicationCenterTags.MessageCenterPrefixActionTagFormat, messageActionTag));
            }
        }
    }
}
