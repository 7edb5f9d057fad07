/*
 * An empty portrait-only activity whose behaviour comes wholly from BaseProductDetailView, typed
 * to PrivateHealthInsuranceDetailViewModel.
 */
using Android.App;
using Android.Content.PM;
using SolsaVia.Core.ViewModels.Products.Detail.Health;
using SolsaVia.Droid.Views.Products.Detail;

namespace SolsaVia.Droid.Views.Products.Detail.Health
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class PrivateHealthInsuranceDetailView : BaseProductDetailView<PrivateHealthInsuranceDetailViewModel>
    {
    }
}
