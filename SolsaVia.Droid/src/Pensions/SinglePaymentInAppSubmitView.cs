/*
 * Shows the in-app payment's submit step as a vertical RecyclerView of element view models, built
 * the same way as the identity-check screen. One adapter draws the elements, and one item
 * decorator applies margins and backgrounds from this screen's own margin and background
 * providers. Both are given the view model's Elements list once, in OnCreate. The help menu item
 * runs the view model's exit command.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(
        Theme = "@style/Theme.Primary.Light.LightActionBar",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SinglePaymentInAppSubmitView : BaseSolsaViaView<SinglePaymentInAppSubmitViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Activity_SinglePaymentInAppSubmit);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = SinglePaymentInAppCommonStrings.PageTitle;
            }

            // Adapter
            var elementBasedAdapter = new ElementBasedAdapter(this, new ElementViewHolderFactory());

            // Decoration
            var marginProvider = new SinglePaymentInAppSubmitMarginProvider(this);
            // Uses this screen's own background provider, not the identity-check one, so its color
            // rules are separate.
            var backgroundProvider = new SinglePaymentInAppSubmitBackgroundProvider();
            var itemDecorator = new ElementBasedItemDecorator(marginProvider, backgroundProvider);

            // RecyclerView
            var recyclerView = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recyclerViewElements);

            recyclerView.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(this));
            // Lets the RecyclerView skip resizing itself when the adapter's content changes.
            recyclerView.HasFixedSize = true;

            recyclerView.SetAdapter(elementBasedAdapter);

            recyclerView.AddItemDecoration(itemDecorator);

            // The decorator gets the same list as the adapter, so its per-element spacing follows
            // the rows that are shown.
            elementBasedAdapter.UpdateData(ViewModel.Elements);
            itemDecorator.UpdateData(ViewModel.Elements);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.NeedHelpMenu, menu);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.needHelpButton:
                    // Started without awaiting. Returning true stops any further handling of the
                    // item.
                    ViewModel.ExitCommand.ExecuteAsync();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
