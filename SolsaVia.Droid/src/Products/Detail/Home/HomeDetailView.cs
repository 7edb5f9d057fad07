/*
 * Registers the home product detail screen as a portrait activity with the secondary theme, built
 * on the shared product detail base view.
 */
using Android.App;
using Android.Content.PM;
using SolsaVia.Core.ViewModels.Products.Detail.Home;
using Bellalin.Mobile.Views.Droid.Mvx;

namespace SolsaVia.Droid.Views.Products.Detail.Home
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class HomeDetailView : BaseProductDetailView<HomeDetailViewModel>
    {
    }
}
