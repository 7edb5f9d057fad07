using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Navigation;

namespace SolsaVia.Core.ViewModels.Products.Detail.CallToAction
{
    /// <summary>
    /// Builds a product's call to action commands, each prefixed with the analytics tag.
    /// </summary>
    public interface IProductDetailCallToActionBuilder<in TProduct> where TProduct : Product
    {
        /// <summary>
        /// Get the Call To Actions for a product and prefixes the keys with a string.
        /// </summary>
        /// <param name="product">A product.</param>
        /// <param name="analyticsPrefix">The analytics prefix.</param>
        /// <returns>The set of Call To Actions with analytics tags.</returns>
        IList<KeyValuePair<ProductDetailActionType, IAsyncCommand>> GetCallToActions(TProduct product, string analyticsPrefix);

        /// <summary>
        /// The navigator, popup presenter and help phone number are settable properties, so they
        /// should be assigned before GetCallToActions is called.
        /// </summary>
        ISimpleNavigator SimpleNavigator { get; set; }

        ISimplePopupPresenter SimplePopupPresenter { get; set; }

        string ProductHelpPhoneNumber { get; set; }
    }
}
