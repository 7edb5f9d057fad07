/*
 * Shows the book-a-guidance-call screen. Its sections come from a lazily resolved operation, and
 * tapping the call-back action opens an unauthenticated web journey. The base class runs the
 * background load and then calls CreateElements, which hands the operation a model carrying the
 * book-call command. A tap reports analytics, asks the web deep-link behaviour for a journey URI
 * for the callback path, and opens that URI internally when one is returned.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class BookGuidanceCallViewModel : BasePensionDetailViewModel
    {
        private readonly ILazyResolver<IElementSectionViewModelOperation<BookGuidanceCallOperationModel>> _resolver;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;

        public override string Title => PensionStrings.BookGuidanceCallTitle;

        public BookGuidanceCallViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            ILazyResolver<IElementSectionViewModelOperation<BookGuidanceCallOperationModel>> resolver, 
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _resolver = resolver;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        public override void ViewIsInitializing()
        {
            // The base call comes first, so reading the policy number and starting the background
            // load happen before the page state is reported.
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(PensionTags.BookGuidanceCallPageTag);
        }

        /// <summary>
        /// Resolves the operation by its key; each call to CreateElements builds a fresh set of
        /// sections with a new command.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements() =>
             _resolver.Resolve("BookGuidanceCallOperation")
                 .CreateElementSections(new BookGuidanceCallOperationModel
                 {
                     BookCallAction = new NonMvvmCrossAsyncCommand<string>(BookCallbackAction)
                 });

        /// <summary>
        /// The string argument from the command is discarded.
        /// </summary>
        private async Task BookCallbackAction(string _)
        {
            _analyticsTracker.ReportUserAction(PensionTags.BookGuidanceCallbackTappedActionTag);
            var url = PensionPaths.BookGuidanceCallbackPath;
            var journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);
            // A null URI means no journey was returned, and nothing is opened.
            if (journeyUri != null)
            {
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }
    }
}
