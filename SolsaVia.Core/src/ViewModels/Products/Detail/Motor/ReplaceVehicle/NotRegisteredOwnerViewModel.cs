/*
 * Fills in BaseCriteriaNotMetViewModel for the page that KeeperOwnerViewModel opens when the user
 * answers that they are not the registered owner. It supplies the page title, the detail text and
 * three analytics tags.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle.Base;
using ReplaceVehicleTags = SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle.ReplaceVehicleTags;
using ViewTitleStrings = SolsaVia.Core.StringResources.ViewTitleStrings;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class NotRegisteredOwnerViewModel : BaseCriteriaNotMetViewModel
    {
        public override string Title => ViewTitleStrings.NotRegisteredOwnerTitle;

        /// <summary>
        /// Uses the same format text as NotRegisteredKeeperViewModel, filled with the PolicyNumber
        /// from the base class.
        /// </summary>
        public override string Detail => string.Format(StringResources.ReplaceVehicleStrings.NotRegisteredKeeperAndOwnerDetailFormatText, PolicyNumber);

        /// <summary>
        /// These tags differ from the keeper page's, which keeps the two exits apart in analytics.
        /// </summary>
        protected override string PageTag => ReplaceVehicleTags.NotRegisteredOwnerPageTag;
        protected override string DialTag => ReplaceVehicleTags.NotRegisteredOwnerDialNumberTappedTag;
        protected override string DetailsTag => ReplaceVehicleTags.NotRegisteredOwnerMotorDetailsTappedTag;

        public NotRegisteredOwnerViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer)
            : base(analyticsTracker, confirmationDialer)
        {
        }
    }
}
