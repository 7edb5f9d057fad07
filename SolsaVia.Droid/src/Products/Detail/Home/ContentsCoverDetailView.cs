/*
 * Registers the contents cover product detail screen as a portrait activity with the secondary
 * theme, built on the shared product detail base view.
 */
using Android.App;
using Android.Content.PM;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.ViewModels.Products.Detail.Home;

namespace SolsaVia.Droid.Views.Products.Detail.Home
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
	public class ContentsCoverDetailView : BaseProductDetailView<ContentsCoverDetailViewModel>
	{
	}
}
