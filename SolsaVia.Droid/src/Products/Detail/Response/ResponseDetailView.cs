/*
 * An empty portrait-only activity whose behaviour comes wholly from BaseProductDetailView, typed
 * to ResponseDetailViewModel.
 */
using Android.App;
using Android.Content.PM;
using SolsaVia.Core.ViewModels.Products.Detail.Response;
using SolsaVia.Droid.Views.Products.Detail;

namespace SolsaVia.Droid.Views.Products.Detail.Response
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class ResponseDetailView : BaseProductDetailView<ResponseDetailViewModel>
    {
    }
}
