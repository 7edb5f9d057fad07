/*
 * Gives the pension operation the product to show, a loading flag, and the tab elements from which
 * it builds its tabs view.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements.Details;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class PensionOperationModel
    {
        public bool IsLoading { get; set; }

        public PensionProduct PensionProduct { get; set; }

        public IList<ElementTabViewModel> Tabs { get; set; }
    }
}
