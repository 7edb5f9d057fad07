/*
 * Portrait activity that sets its layout, runs ViewModel.SetUp, and then hands the child view
 * model and BindingBuilder to the DeceasedCustomerChildView in the layout.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Support;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.ViewModels.Support;

namespace SolsaVia.Droid.Views.Support
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class DeceasedCustomerView : BaseView<DeceasedCustomerViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.DeceasedCustomerView);

            ViewModel.SetUp();

            // The null-conditional call skips child setup when the layout has no ChildView of this
            // type.
            FindViewById<DeceasedCustomerChildView>(Resource.Id.ChildView)?.SetUp(ViewModel.ChildViewModel, BindingBuilder);
        }
    }
}
