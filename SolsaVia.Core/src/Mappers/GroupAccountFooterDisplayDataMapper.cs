/*
 * Supplies the footer for a group account view; its text is always the fixed values disclaimer
 * string, and it takes no input and holds no state.
 */
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Date;

namespace SolsaVia.Core.Mappers
{
    public class GroupAccountFooterDisplayDataMapper : IGroupAccountFooterDisplayDataMapper
    {
        /// <summary>
        /// Each call returns a new instance.
        /// </summary>
        public GroupAccountFooterDisplayData GetDisplayData()
        {
            return new GroupAccountFooterDisplayData
            {
                Text = ProductDetailStrings.ValuesDisclaimer
            };
        }
    }
}
