/*
 * Portrait-locked activity with an empty body, so BaseCriteriaNotMetView supplies all behaviour
 * for NotRegisteredOwnerViewModel.
 */
using Android.App;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class NotRegisteredOwnerView : BaseCriteriaNotMetView<NotRegisteredOwnerViewModel>
    {
    }
}
