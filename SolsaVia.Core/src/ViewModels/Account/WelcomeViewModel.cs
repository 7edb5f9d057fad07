using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Behaviors.ProspectOffers;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Account
{
    /// <summary>
    /// The signed-out landing screen: log in, register (with the activation code from the letter)
    /// or retrieve a quote, with featured product offers below.
    /// </summary>
    public class WelcomeViewModel : BaseSolsaViaViewModel
    {
        private readonly IProspectOffersBehavior _prospectOffersBehavior;
        private readonly AppConfiguration _appConfig;
        private readonly IWebNavigator _webNavigator;
        private IList<ProspectOffer> _prospectOffers = new List<ProspectOffer>();

        public IAsyncCommand LoginCommand { get; }

        public IAsyncCommand RegisterCommand { get; }

        public IAsyncCommand RetrieveQuoteCommand { get; }

        public IList<ProspectOffer> ProspectOffers
        {
            get => _prospectOffers;
            set => SetProperty(ref _prospectOffers, value);
        }

        public WelcomeViewModel(IAnalyticsTracker analyticsTracker,
                                IProspectOffersBehavior prospectOffersBehavior,
                                AppConfiguration appConfig,
                                IWebNavigator webNavigator)
            : base(analyticsTracker)
        {
            _prospectOffersBehavior = prospectOffersBehavior;
            _appConfig = appConfig;
            _webNavigator = webNavigator;

            LoginCommand = new NonMvvmCrossAsyncCommand(NavigateToLogin, AsyncCommandExecution.ExecuteIfNotAlreadyExecuting);
            RegisterCommand = new NonMvvmCrossAsyncCommand(NavigateToRegistration, AsyncCommandExecution.ExecuteIfNotAlreadyExecuting);
            RetrieveQuoteCommand = new NonMvvmCrossAsyncCommand(RetrieveQuote, AsyncCommandExecution.ExecuteIfNotAlreadyExecuting);
        }

        /// <summary>
        /// Called by the view once it is created; loads the featured offers into ProspectOffers.
        /// The view does not await it, so nothing may escape from here.
        /// </summary>
        public async Task SetUp()
        {
            AnalyticsTracker.ReportAppState(AccountTags.WelcomePageTag);

            try
            {
                var result = await _prospectOffersBehavior.GetProspectOffers();

                // On an error the screen keeps its empty list: the offers are optional.
                if (result.Error != null)
                {
                    Logger.Log($"Welcome: no prospect offers ({result.Error}).");
                    return;
                }

                var offers = result.ResultData ?? new List<ProspectOffer>();
                RunOnMainThread(() => ProspectOffers = offers);
            }
            catch (Exception e)
            {
                Logger.Log($"Welcome: loading the prospect offers failed ({e.GetType().Name}: {e.Message}).");
            }
        }

        private Task NavigateToLogin()
        {
            AnalyticsTracker.ReportUserAction(AccountTags.WelcomeLoginTapped);
            SimpleNavigator.NavigateTo<LoginViewModel>();
            return Task.CompletedTask;
        }

        private Task NavigateToRegistration()
        {
            AnalyticsTracker.ReportUserAction(AccountTags.WelcomeRegisterTapped);
            SimpleNavigator.NavigateTo<FastTrackRegistrationViewModel>();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The anonymous retrieve-quote page of the web site, opened in the app's web view.
        /// </summary>
        private Task RetrieveQuote()
        {
            AnalyticsTracker.ReportUserAction(AccountTags.WelcomeRetrieveQuoteTapped);

            var url = UriConcatenator.CreateUri(_appConfig.BellalinBaseUrl, QuotePaths.ProductCatalogueRetrieveQuotePath).AbsoluteUri;
            _webNavigator.OpenUrlInternally(url);
            return Task.CompletedTask;
        }

        // The offers arrive off the main thread (the host has no synchronisation context), and
        // the view hands them to its adapter from PropertyChanged.
        private void RunOnMainThread(Action action)
        {
            if (MainThreadComponent != null)
            {
                MainThreadComponent.RunOnMainThread(action);
            }
            else
            {
                action();
            }
        }
    }
}
