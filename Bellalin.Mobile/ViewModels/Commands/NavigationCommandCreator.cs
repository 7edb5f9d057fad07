/*
 * Builds product navigation commands. The product's policy numbers are encoded into navigation
 * data once, when the command is made. Each run then reports an optional analytics action and
 * navigates to the requested view model with that data. The two internal static helpers are shared
 * with SingleUseNavigationCommandCreator, which wraps the same steps in a different command type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Commands
{
    public class NavigationCommandCreator : INavigationCommandCreator
    {
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly IAnalyticsTracker _analyticsTracker;

        public NavigationCommandCreator(ISimpleNavigator simpleNavigator, IAnalyticsTracker analyticsTracker)
        {
            _simpleNavigator = simpleNavigator ?? throw new ArgumentNullException(nameof(simpleNavigator));
            _analyticsTracker = analyticsTracker ?? throw new ArgumentNullException(nameof(analyticsTracker));
        }

        public IAsyncCommand CreateProductNavigationCommand<TViewModel>(Product product, string analyticsTag = null)
            where TViewModel : IMvxViewModel
        {
            // The data is encoded eagerly, so a null product throws when the command is created
            // rather than when it is tapped.
            var navigationData = ProductNavigationData(product);

            return new NonMvvmCrossAsyncCommand(
                () => Navigate<TViewModel>(_simpleNavigator, _analyticsTracker, analyticsTag, navigationData),
                AsyncCommandExecution.ExecuteIfNotAlreadyExecuting);
        }

        /// <summary>
        /// This is internal so the single-use creator builds exactly the same policy-number data.
        /// </summary>
        internal static IDictionary<string, string> ProductNavigationData(Product product)
        {
            if (product == null)
            {
                throw new ArgumentNullException(nameof(product));
            }

            return NavigationDataEncoder.Encode(new PolicyNumberNavigationData
            {
                PolicyNumber = product.PolicyNumber,
                SecurePolicyNumber = product.SecurePolicyNumber
            });
        }

        internal static Task Navigate<TViewModel>(ISimpleNavigator simpleNavigator, IAnalyticsTracker analyticsTracker, string analyticsTag, IDictionary<string, string> navigationData)
            where TViewModel : IMvxViewModel
        {
            // A null or empty tag only skips reporting; navigation still happens.
            if (!string.IsNullOrEmpty(analyticsTag))
            {
                analyticsTracker.ReportUserAction(analyticsTag);
            }

            // The navigator's task is returned, so the command's execution lasts as long as the
            // navigation.
            return simpleNavigator.NavigateTo<TViewModel>(navigationData);
        }
    }
}
