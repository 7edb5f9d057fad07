/*
 * Fills in BaseCriteriaNotMetViewModel for a criteria-not-met page about vehicle modifications,
 * supplying its title, detail text and three analytics tags.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle.Base;
using ReplaceVehicleTags = SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle.ReplaceVehicleTags;
using ViewTitleStrings = SolsaVia.Core.StringResources.ViewTitleStrings;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class ModifiedVehicleViewModel : BaseCriteriaNotMetViewModel
    {
        public override string Title => ViewTitleStrings.VehicleModificationsTitle;

        /// <summary>
        /// PolicyNumber comes from the base class and fills the format text's placeholder each time
        /// Detail is read.
        /// </summary>
        public override string Detail => string.Format(StringResources.ReplaceVehicleStrings.ModifiedVehicleDetailFormatText, PolicyNumber);

        /// <summary>
        /// The page, dial and details tags are supplied for the base class to use and are specific
        /// to this page.
        /// </summary>
        protected override string PageTag => ReplaceVehicleTags.ModifiedVehiclePageTag;
        protected override string DialTag => ReplaceVehicleTags.ModifiedVehicleDialNumberTappedTag;
        protected override string DetailsTag => ReplaceVehicleTags.ModifiedVehicleDetailsTappedTag;

        public ModifiedVehicleViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer)
            : base(analyticsTracker, confirmationDialer)
        {
        }
    }
}
