using System;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Navigation;

namespace Bellalin.Mobile.ViewModels.DisplayData.Products
{
    /// <summary>
    /// Card of a locked policy: its title, a message saying why it is locked and an unlock action.
    /// Apps change the message and whether the action is enabled by overriding the two hooks.
    /// </summary>
    public class LockedProductDisplayDataMapper : IProductDisplayDataMapper
    {
        protected LockedProductDisplayDataMapper(ITitleImageElementMapper titleImageElementMapper,
            ILockedCommandCreator lockedCommandCreator,
            IPhotoVerificationBehavior photoVerificationBehavior,
            ISimpleNavigator simpleNavigator)
        {
            TitleImageElementMapper = titleImageElementMapper;
            LockedCommandCreator = lockedCommandCreator;
            PhotoVerificationBehavior = photoVerificationBehavior;
            SimpleNavigator = simpleNavigator;
        }

        protected ITitleImageElementMapper TitleImageElementMapper { get; }

        protected ILockedCommandCreator LockedCommandCreator { get; }

        protected IPhotoVerificationBehavior PhotoVerificationBehavior { get; }

        protected ISimpleNavigator SimpleNavigator { get; }

        public virtual CardDisplayData GetDisplayData(Product product)
        {
            throw new NotImplementedException("job 27");
        }

        /// <summary>
        /// The message depends on the state of the customer's photo verification.
        /// </summary>
        protected virtual string GetDisplayMessage()
        {
            throw new NotImplementedException("job 27");
        }

        /// <summary>
        /// The unlock action is disabled while a photo verification is being checked.
        /// </summary>
        protected virtual bool ShouldCallToActionBeEnabled()
        {
            throw new NotImplementedException("job 27");
        }
    }
}
