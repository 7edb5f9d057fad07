/*
 * Reads its content from the navigation context the first time Data is touched and caches it.
 * NavigationDataChanged drops that cache and raises a change for every property, so bound views
 * read the new values. The page tag is reported when the view initializes. Each action reports its
 * own tag before doing anything else, and null or empty tags are skipped. PrimaryAction and
 * CancelAction build a fresh command on every read; the base class runs that command after closing
 * the overlay.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Services.AppStore;

namespace Bellalin.Mobile.ViewModels.Mvx.Overlay
{
    /// <summary>
    /// Offers an app update: the positive action opens the app's store page, the negative one only
    /// reports the tap. Everything shown comes from UpdateOverlayNavigationData.
    /// </summary>
    public class UpdateOverlayViewModel : BaseOverlayViewModel
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IAppStoreService _appStoreService;
        private UpdateOverlayNavigationData _data;

        public UpdateOverlayViewModel(IAnalyticsTracker analyticsTracker, IAppStoreService appStoreService)
        {
            _analyticsTracker = analyticsTracker;
            _appStoreService = appStoreService;
        }

        public string Header => Data.Header;

        public string Body => Data.Body;

        public string ImageName => Data.ImageName;

        public string PositiveActionTitle => Data.PositiveActionTitle;

        public string NegativeActionTitle => Data.NegativeActionTitle;

        /// <summary>
        /// A new command on each read is harmless here because BaseOverlayViewModel reads it once
        /// per tap, after popping the overlay.
        /// </summary>
        public override IAsyncCommand PrimaryAction => new NonMvvmCrossAsyncCommand(Update);

        public override IAsyncCommand CancelAction => new NonMvvmCrossAsyncCommand(NotNow);

        private UpdateOverlayNavigationData Data => _data ?? (_data = GetNavigationContext<UpdateOverlayNavigationData>());

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            if (!string.IsNullOrEmpty(Data.PageTag))
            {
                _analyticsTracker.ReportAppState(Data.PageTag);
            }
        }

        public override void NavigationDataChanged()
        {
            base.NavigationDataChanged();

            // Clearing _data makes the next Data read fetch the new context; without it the
            // overlay would keep showing the old texts.
            _data = null;
            RaiseAllPropertiesChanged();
        }

        private Task Update()
        {
            ReportTap(Data.PositiveActionTappedTag);
            _appStoreService.StartAppStoreJourney(Data.App);

            return Task.CompletedTask;
        }

        private Task NotNow()
        {
            ReportTap(Data.NegativeActionTappedTag);

            return Task.CompletedTask;
        }

        private void ReportTap(string tag)
        {
            if (!string.IsNullOrEmpty(tag))
            {
                _analyticsTracker.ReportUserAction(tag);
            }
        }
    }
}
