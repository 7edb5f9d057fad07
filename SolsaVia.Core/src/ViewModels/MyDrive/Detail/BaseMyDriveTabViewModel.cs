/*
 * Abstract base for tab view models that all show the same bundled empty-state icon. Each subclass
 * supplies its own description text, its empty flag and its asynchronous setup.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Presentation.Elements;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public abstract class BaseMyDriveTabViewModel : BaseSolsaViaViewModel, IMyDriveTabViewModel
    {
        const string IconName = @"icon_mydrive_empty_state";

        protected BaseMyDriveTabViewModel(IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {

        }

        public abstract string TabDescriptionText { get; }

        /// <summary>
        /// Builds a new ImageData on every read, always pointing at the same bundled icon name.
        /// </summary>
        public ImageData TabIcon => new ImageData(ImageSource.BundledImage, IconName);

        public abstract bool IsEmpty { get; set; }

        public abstract Task SetUp();
    }
}
