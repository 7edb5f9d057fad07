using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    /// <summary>
    /// Each fund's share of a one-off payment, as a plain list of the view model's fields, what is
    /// left to allocate and the confirm button; the cancel menu leaves the split as it was.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light.LightActionBar")]
    public class SinglePaymentInAppEditFundAllocationView : BaseSolsaViaView<SinglePaymentInAppEditFundAllocationViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Activity_SinglePaymentInAppSubmit);
            SetSupportActionBar(FindViewById<Toolbar>(Resource.Id.toolbar));
            SupportActionBar.Title = SinglePaymentInAppEditFundAllocationStrings.Title;
            ViewModel.Setup();
            var elements = new List<ElementViewModel>(ViewModel.FundViewModels) { ViewModel.PercentageToAllocateViewModel, ViewModel.ConfirmActionViewModel };
            var adapter = new ElementBasedAdapter(this, new ElementViewHolderFactory());
            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewElements);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(adapter);
            adapter.UpdateData(elements);
            ViewModel.PropertyChanged += (sender, e) => adapter.NotifyDataSetChanged();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.cancel_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_cancel)
            {
                ViewModel.ExitCommand?.ExecuteAsync();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
