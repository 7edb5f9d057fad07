using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.DisplayData.StringResources;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// The card under the products (default tier, added last) telling the customer that some products are not shown in the app;
    /// tapping it explains which.
    /// </summary>
    public class UnsupportedProductsMessageDisplayDataMapper : IUnsupportedProductsMessageDisplayDataMapper
    {
        private readonly IUnsupportedProductsMessageCommandCreator _commandCreator;

        public UnsupportedProductsMessageDisplayDataMapper(IUnsupportedProductsMessageCommandCreator commandCreator)
        {
            _commandCreator = commandCreator;
        }

        public CardDisplayData GetDisplayData()
        {
            return new CardDisplayData
            {
                Tag = nameof(UnsupportedProductsMessageDisplayDataMapper),
                Elements = new List<ElementViewModel>
                {
                    new ElementTextViewModel(ProductDisplayDataStrings.MessageUnsupportedProducts, ElementTextStyle.Link)
                },
                DisplayDataTappedCommand = _commandCreator.CreateMessageCommand()
            };
        }
    }
}
