/*
 * Carries a title and a list of display items through navigation, and on initialization turns each
 * item into one title-and-detail row of the base list view model. Only the TitleOne and ValueOne
 * of each item are read; any other fields on the item are not shown.
 */
using Bellalin.Mobile.ViewModels.Mvx;
using SolsaVia.Core.Models.DisplayData;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.Products
{
    [ExcludeFromCodeCoverage]
    public class AppAdditionalDetailListNavigationData
    {
        public string Title { get; set; }
        public List<ProductDisplayDataItem> TitleDetailsList { get; set; }

        public AppAdditionalDetailListNavigationData()
        {
        }
    }

    public class AppAdditionalDetailListViewModel : AdditionalDetailListViewModel
    {
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            var navigationData = GetNavigationContext<AppAdditionalDetailListNavigationData>();
            Title = navigationData.Title;
            // Cleared before refilling so that a repeated initialization does not add a second
            // copy of the rows; a null list in the navigation data leaves the list empty.
            TitleDetailsList.Clear();
            if (navigationData.TitleDetailsList != null)
            {
                foreach (var item in navigationData.TitleDetailsList)
                {
                    var titleDetailViewModel = new TitleDetailViewModel()
                    {
                        Title = item.TitleOne,
                        Detail = item.ValueOne
                    };
                    TitleDetailsList.Add(titleDetailViewModel);
                }
            }
        }
    }
}
