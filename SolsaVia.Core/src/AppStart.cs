/*
 * Chooses the first screen at app start. NavigateToFirstViewModel marks the onboarding operation
 * as started on the performance tracker and then delegates to the base class, while
 * GetFirstViewModelType marks it ended and always returns AnimatedSplashscreenViewModel.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.ViewModels.Mvx;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels;

namespace SolsaVia.Core
{
    public class AppStart : BaseMvxAppStart<App>
    {
        readonly IDiagnosticsTracker _diagnosticsTracker;

        public AppStart(IMvxApplication app, IMvxNavigationService navigationService, IDiagnosticsTracker diagnosticsTracker, IEventBusPublisher eventBusPublisher)
         : base(app, navigationService, eventBusPublisher)
        {
            _diagnosticsTracker = diagnosticsTracker;
        }

        protected override Task NavigateToFirstViewModel(object hint = null)
        {
            // The null-conditional call skips timing when no operation performance tracker is
            // returned.
            _diagnosticsTracker.GetOperationPerformanceTracker()?.OperationStarted(StringResources.AppDynamics.Operations.Onboarding);
            return base.NavigateToFirstViewModel(hint);
        }

        protected override Task<Type> GetFirstViewModelType()
        {
            // Uses the same operation name as NavigateToFirstViewModel, so the two tracker calls
            // pair up.
            _diagnosticsTracker.GetOperationPerformanceTracker()?.OperationEnded(StringResources.AppDynamics.Operations.Onboarding);
            return Task.FromResult(typeof(AnimatedSplashscreenViewModel));
        }
    }
}
