/*
 * Creates navigation commands for products and group accounts, wrapped in
 * NonMvvmCrossAutoResettingAsyncCommand. Products reuse NavigationCommandCreator's encoding and
 * navigation helpers. Group accounts encode their account number as
 * SubscriptionNumberNavigationData instead. In both cases the navigation data is built when the
 * command is created, and each run reports the optional analytics tag before navigating.
 */
using System;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Commands
{
    public class SingleUseNavigationCommandCreator : ISingleUseNavigationCommandCreator
    {
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly IAnalyticsTracker _analyticsTracker;

        public SingleUseNavigationCommandCreator(ISimpleNavigator simpleNavigator, IAnalyticsTracker analyticsTracker)
        {
            _simpleNavigator = simpleNavigator ?? throw new ArgumentNullException(nameof(simpleNavigator));
            _analyticsTracker = analyticsTracker ?? throw new ArgumentNullException(nameof(analyticsTracker));
        }

        public IAsyncCommand CreateProductNavigationCommand<TViewModel>(Product product, string analyticsTag = null)
            where TViewModel : IMvxViewModel
        {
            // A null product throws ArgumentNullException here, when the command is created, just
            // as in NavigationCommandCreator.
            var navigationData = NavigationCommandCreator.ProductNavigationData(product);

            return new NonMvvmCrossAutoResettingAsyncCommand(
                () => NavigationCommandCreator.Navigate<TViewModel>(_simpleNavigator, _analyticsTracker, analyticsTag, navigationData));
        }

        public IAsyncCommand CreateGroupAccountNavigationCommand<TViewModel>(GroupAccount groupAccount, string analyticsTag = null)
            where TViewModel : IMvxViewModel
        {
            // This is checked first because the account number is read just below, before any
            // command exists.
            if (groupAccount == null)
            {
                throw new ArgumentNullException(nameof(groupAccount));
            }

            var navigationData = NavigationDataEncoder.Encode(new SubscriptionNumberNavigationData
            {
                SubscriptionNumber = groupAccount.AccountNumber
            });

            // The navigation path is the same as for products; only the navigation data differs.
            return new NonMvvmCrossAutoResettingAsyncCommand(
                () => NavigationCommandCreator.Navigate<TViewModel>(_simpleNavigator, _analyticsTracker, analyticsTag, navigationData));
        }
    }
}
