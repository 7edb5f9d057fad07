/*
 * Fills in BaseCriteriaNotMetViewModel for the page that KeeperOwnerViewModel opens when the user
 * answers that they are not the registered keeper. It supplies the page title, the detail text and
 * three analytics tags.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle.Base;
using ReplaceVehicleTags = SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle.ReplaceVehicleTags;
using ViewTitleStrings = SolsaVia.Core.StringResources.ViewTitleStrings;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class NotRegisteredKeeperViewModel : BaseCriteriaNotMetViewModel
    {
        public override string Title => ViewTitleStrings.NotRegisteredKeeperTitle;

        /// <summary>
        /// Shares its format text with NotRegisteredOwnerViewModel, so the two pages differ only in
        /// title and tags; PolicyNumber comes from the base class.
        /// </summary>
        public override string Detail =>
            string.Format(StringResources.ReplaceVehicleStrings.NotRegisteredKeeperAndOwnerDetailFormatText, PolicyNumber);

        /// <summary>
        /// These tags differ from the owner page's, which keeps the two exits apart in analytics.
        /// </summary>
        protected override string PageTag => ReplaceVehicleTags.NotRegisteredKeeperPageTag;
        protected override string DialTag => ReplaceVehicleTags.NotRegisteredKeeperDialNumberTappedTag;
        protected override string DetailsTag => ReplaceVehicleTags.NotRegisteredKeeperMotorDetailsTappedTag;

        public NotRegisteredKeeperViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer)
            : base(analyticsTracker, confirmationDialer)
        {
        }
    }
}
