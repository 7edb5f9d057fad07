using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using SolsaVia.Core.Behaviors.ProspectOffers;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.ViewModels.Account
{
    /// <summary>
    /// The signed-out landing screen: log in, register (with the activation code from the letter)
    /// or retrieve a quote, with featured product offers below.
    /// </summary>
    public class WelcomeViewModel : BaseSolsaViaViewModel
    {
        private readonly IProspectOffersBehavior _prospectOffersBehavior;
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
                                IProspectOffersBehavior prospectOffersBehavior)
            : base(analyticsTracker)
        {
            _prospectOffersBehavior = prospectOffersBehavior;

            LoginCommand = new NonMvvmCrossAsyncCommand(NavigateToLogin, AsyncCommandExecution.ExecuteIfNotAlreadyExecuting);
            RegisterCommand = new NonMvvmCrossAsyncCommand(NavigateToRegistration, AsyncCommandExecution.ExecuteIfNotAlreadyExecuting);
            RetrieveQuoteCommand = new NonMvvmCrossAsyncCommand(RetrieveQuote, AsyncCommandExecution.ExecuteIfNotAlreadyExecuting);
        }

        /// <summary>
        /// Called by the view once it is created; loads the featured offers into ProspectOffers.
        /// </summary>
        public Task SetUp()
        {
            // Loading, validating and showing the prospect offers is the welcome screen's own logic.
            throw new NotImplementedException("job 6");
        }

        private Task NavigateToLogin()
        {
            SimpleNavigator.NavigateTo<LoginViewModel>();
            return Task.CompletedTask;
        }

        private Task NavigateToRegistration()
        {
            SimpleNavigator.NavigateTo<FastTrackRegistrationViewModel>();
            return Task.CompletedTask;
        }

        private Task RetrieveQuote()
        {
            // The retrieve-quote web journey from the welcome screen.
            throw new NotImplementedException("job 6");
        }
    }
}
