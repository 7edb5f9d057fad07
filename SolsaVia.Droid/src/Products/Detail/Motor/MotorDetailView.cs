/*
 * Motor product detail screen in portrait with the secondary theme; all behaviour comes from
 * BaseProductDetailView bound to MotorDetailViewModel.
 */
using Android.App;
using Android.Content.PM;
using SolsaVia.Core.ViewModels.Products.Detail.Motor;

namespace SolsaVia.Droid.Views.Products.Detail.Motor
{
    [Activity(
        Theme = "@style/Theme.Secondary",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MotorDetailView : BaseProductDetailView<MotorDetailViewModel>
    {
    }
}
