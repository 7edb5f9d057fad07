/*
 * Element-based activity that lists photo unlock options. The base class supplies a layout id and
 * a factory for element views. AssignControls sets up the toolbar, places the body collection view
 * in the body slot, and subscribes to the app-wide declined-permission event. That event opens
 * this app's system settings page.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Droid.Helpers;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Account.Authentication;
using System;

namespace SolsaVia.Droid.Views.Account.Authentication
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class DpaUnlockPhotoOptionsView : ElementBasedView<DpaUnlockPhotoOptionsViewModel>
    {
        /// <summary>
        /// A new factory is created each time this property is read.
        /// </summary>
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);
        protected override int LayoutId => Resource.Layout.SolsaViaElementView;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            // ElementsHolders is indexed by the integer value of the ElementArea member.
            controlsModel.ElementsHolders[(int)ElementArea.Body]
                            = FindViewById<ElementCollectionView>(Resource.Id.elementsBodyCollectionView);

            // Removing the handler before adding it keeps one subscription even if AssignControls
            // runs more than once.
            AppViewModel.DeclinedPermission -= DeclinedCameraPermission;
            AppViewModel.DeclinedPermission += DeclinedCameraPermission;

        }

        private void DeclinedCameraPermission(object sender, EventArgs e)
        {
            // The "package:" URI plus this app's package name opens the system details page for
            // this app, where a declined permission can be granted by hand.
            StartActivity(new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings, Android.Net.Uri.Parse("package:" + Application.Context.PackageName)));
        }

    }
}
