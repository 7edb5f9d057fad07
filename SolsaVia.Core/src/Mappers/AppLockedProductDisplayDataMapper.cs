/*
 * Adjusts the locked-product display data from the base LockedProductDisplayDataMapper using the
 * DpaPhotoUnlockEnabled feature toggle in AppConfiguration. With the toggle on, the message and
 * the call-to-action state both come from the base class. With it off, the message is the fixed
 * locked text and the call to action is enabled.
 */
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.DisplayData.StringResources;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.Mappers
{
    public class AppLockedProductDisplayDataMapper : LockedProductDisplayDataMapper
    {
        private readonly AppConfiguration _appConfig;

        public AppLockedProductDisplayDataMapper(ITitleImageElementMapper titleImageElementMapper,
            ILockedCommandCreator lockedCommandCreator,
            IPhotoVerificationBehavior photoVerificationBehavior,
            AppConfiguration appConfiguration,
            ISimpleNavigator simpleNavigator)
            : base(
                titleImageElementMapper, lockedCommandCreator, photoVerificationBehavior, simpleNavigator)
        {
            _appConfig = appConfiguration;
        }

        protected override string GetDisplayMessage()
        {
            return _appConfig.FeatureToggles.DpaPhotoUnlockEnabled
                ? base.GetDisplayMessage()
                : ProductDisplayDataStrings.MessageLocked;
        }

        /// <summary>
        /// With the toggle off this returns true, whatever the base class would have decided.
        /// </summary>
        protected override bool ShouldCallToActionBeEnabled()
        {
            return _appConfig.FeatureToggles.DpaPhotoUnlockEnabled
                ? base.ShouldCallToActionBeEnabled()
                : true;
        }
    }
}
