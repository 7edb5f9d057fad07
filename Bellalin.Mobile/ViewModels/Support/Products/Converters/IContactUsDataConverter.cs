using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.Support.Products.Converters
{
    public interface IContactUsDataConverter
    {
        /// <summary>
        /// The contact us sections: each is a section title with the item titles listed under it.
        /// The returned list can be added to.
        /// </summary>
        IList<KeyValuePair<string, IList<string>>> Convert(IList<Product> products, IList<GroupAccount> groupAccounts);
    }
}
