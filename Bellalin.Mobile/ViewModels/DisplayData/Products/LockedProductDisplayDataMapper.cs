using System.Collections.Generic;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData.StringResources;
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

        /// <summary>
        /// The whole card is the unlock action; while the action is disabled the card is not tappable.
        /// </summary>
        public virtual CardDisplayData GetDisplayData(Product product)
        {
            var titleElement = TitleImageElementMapper.GetTitleImageElement(product);
            titleElement.DataContext = product.SecurePolicyNumber;
            var displayData = new CardDisplayData
            {
                Tag = product.SecurePolicyNumber,
                Elements = new List<ElementViewModel>
                {
                    titleElement,
                    new ElementTextViewModel(GetDisplayMessage(), ElementTextStyle.Body) { DataContext = product.SecurePolicyNumber }
                }
            };

            if (ShouldCallToActionBeEnabled())
            {
                displayData.Elements.Add(new ElementTextViewModel(ProductDisplayDataStrings.ButtonUnlock, ElementTextStyle.Link)
                {
                    DataContext = product.SecurePolicyNumber
                });
                displayData.DisplayDataTappedCommand = LockedCommandCreator.CreateLockedPolicyCommand(product, SimpleNavigator);
            }

            return displayData;
        }

        /// <summary>
        /// The message depends on the state of the customer's photo verification.
        /// </summary>
        protected virtual string GetDisplayMessage()
        {
            return PhotoVerificationBehavior.GetPhotoVerificationStatus() == PhotoVerificationStatus.UploadSucceeded
                ? ProductDisplayDataStrings.MessageLockedPhotoBeingChecked
                : ProductDisplayDataStrings.MessageLocked;
        }

        /// <summary>
        /// The unlock action is disabled while a photo verification is being checked.
        /// </summary>
        protected virtual bool ShouldCallToActionBeEnabled()
        {
            return PhotoVerificationBehavior.GetPhotoVerificationStatus() != PhotoVerificationStatus.UploadSucceeded;
        }
    }
}
