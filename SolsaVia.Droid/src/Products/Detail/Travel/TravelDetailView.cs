/*
 * Registers the travel product detail screen as a portrait activity that uses the secondary theme
 * and the shared product detail base view.
 */
using Android.App;
using Android.Content.PM;
using SolsaVia.Core.ViewModels.Products.Detail.Travel;
using Bellalin.Mobile.Views.Droid.Mvx;

namespace SolsaVia.Droid.Views.Products.Detail.Travel
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class TravelDetailView : BaseProductDetailView<TravelDetailViewModel>
    {
    }
}
