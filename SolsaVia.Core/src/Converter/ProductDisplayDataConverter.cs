/*
 * Base converter from a product to its display data, with a card stage and a details stage. The
 * card stage rejects a null product, asks the validator for a data state, creates fresh display
 * data and always adds the state and policy number. Only when the state is ValidData does it run
 * the card hook for the subclass. The details stage reuses the card result and runs the details
 * hook only when the data is valid, so the subclass hooks never see invalid products.
 */
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Support.Products;
using SolsaVia.Core.Models.DisplayData;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Converter
{
    public class ProductDisplayDataConverter<TProduct, TDisplayData> :
        IProductDisplayDataConverter<TProduct, TDisplayData>
        where TProduct : Product
        where TDisplayData : ProductDisplayData, new()
    {
        private readonly IProductDataValidator<TProduct> _productDataValidator;

        /// <summary>
        /// Holds the state from the most recent card conversion on this instance.
        /// AddCommonDisplayData reads it, so it has to be assigned before that method runs.
        /// </summary>
        protected ProductDataState DataState { get; private set; }

        public ProductDisplayDataConverter(IProductDataValidator<TProduct> productDataValidator)
        {
            _productDataValidator = productDataValidator;
        }

        protected virtual void AddCommonDisplayData(TProduct product, TDisplayData displayData)
        {
            displayData.State = DataState;
            displayData.PolicyNumber = CreateProductDisplayDataItem(ProductCardStrings.TitlePolicyNumber, product.PolicyNumber);
        }

        protected virtual void AddAdditionalCardDisplayData(TProduct product, TDisplayData displayData)
        {
        }

        protected virtual void AddAdditionalDetailsDisplayData(TProduct product, TDisplayData displayData)
        {
        }

        /// <summary>
        /// The details output is a superset of the card output. Invalid data returns just the
        /// common fields and the state.
        /// </summary>
        public TDisplayData GetDetailsDisplayData(TProduct product)
        {
            var displayData = GetCardDisplayData(product);
            if (displayData.State == ProductDataState.ValidData)
            {
                AddAdditionalDetailsDisplayData(product, displayData);
            }

            return displayData;
        }

        /// <summary>
        /// Creates an item with one or two title and value pairs. The second pair defaults to null.
        /// </summary>
        protected ProductDisplayDataItem CreateProductDisplayDataItem(string titleOne, string valueOne,
            string titleTwo = null, string valueTwo = null) => new ProductDisplayDataItem(titleOne, valueOne, titleTwo, valueTwo);

        /// <summary>
        /// The null check comes before validation. The state is then stored before the common data
        /// copies it onto the result.
        /// </summary>
        private TDisplayData GetCardDisplayData(TProduct product)
        {
            Throw.IfNull(product, nameof(product));
            DataState = _productDataValidator.GetDataState(product);
            var displayData = new TDisplayData();

            AddCommonDisplayData(product, displayData);
            if (DataState == ProductDataState.ValidData)
            {
                AddAdditionalCardDisplayData(product, displayData);
            }

            return displayData;
        }
    }
}
