/*
 * Builds commands that open a modal list screen showing a title and product display items, and
 * that may also report a user action to analytics. The factory keeps only its tracker and
 * navigator. Each call to CreateInformationPopupCommand captures the title, content and tag in a
 * closure, so nothing is navigated or reported until the returned command runs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Models.DisplayData;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace SolsaVia.Core.ViewModels.Products.Command
{
    public class InformationPopupCommandFactory : IInformationPopupCommandFactory
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimpleNavigator _simpleNavigator;

        public InformationPopupCommandFactory(IAnalyticsTracker analyticsTracker,
                                              ISimpleNavigator simpleNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _simpleNavigator = simpleNavigator;
        }

        /// <summary>
        /// The command finishes synchronously and returns a completed task. A null or empty
        /// actionTag skips analytics, so callers leave it out when no tracking is wanted.
        /// </summary>
        public IAsyncCommand CreateInformationPopupCommand(string title, List<ProductDisplayDataItem> content, string actionTag = null) => 
            new NonMvvmCrossAsyncCommand(() =>
            {
                var appAdditionalDetailListNavigationData = new AppAdditionalDetailListNavigationData()
                {
                    Title = title,
                    TitleDetailsList = content
                };
                // The title and items are encoded into a navigation dictionary, and the screen
                // opens as a modal that is added to the navigation stack.
                _simpleNavigator.NavigateToModal<AppAdditionalDetailListViewModel>(appAdditionalDetailListNavigationData.EncodeIntoDictionary(), addNavigationStack:true);
                if (actionTag.IsNotNullOrEmpty())
                {
                    _analyticsTracker.ReportUserAction(actionTag);
                }
                return Task.CompletedTask;
            }
            );
    }
}
