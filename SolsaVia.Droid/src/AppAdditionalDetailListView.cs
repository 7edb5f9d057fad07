/*
 * Activity locked to portrait that supplies the shared additional-detail list screen with its
 * layout and with the toolbar and scroll container it fills at runtime.
 */
using Android.App;
using Android.Content.PM;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Views.Droid.Mvx;

namespace SolsaVia.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class AppAdditionalDetailListView : AdditionalDetailListView
    {
        protected override int LayoutId => Resource.Layout.AppAdditionalDetailListView;

        /// <summary>
        /// Both lookups search the layout given by LayoutId, so the ids toolbar and scrollContent
        /// must exist there or the controls model gets nulls.
        /// </summary>
        protected override void AssignControls(AdditionalDetailListViewControls controlsModel)
        {
            controlsModel.Toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            controlsModel.ScrollContent = FindViewById<Android.Widget.LinearLayout>(Resource.Id.scrollContent);
        }
    }
}
