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
    /// Where a one-off payment goes, as a plain list of the view model's elements (drawn again
    /// each time the screen shows, when the view model sets them up), with the payment screens'
    /// cancel menu.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light.LightActionBar")]
    public class SinglePaymentInAppFundAllocationView : BaseSolsaViaView<SinglePaymentInAppFundAllocationViewModel>
    {
        private ElementBasedAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Activity_SinglePaymentInAppSubmit);
            SetSupportActionBar(FindViewById<Toolbar>(Resource.Id.toolbar));
            SupportActionBar.Title = SinglePaymentInAppCommonStrings.PageTitle;
            _adapter = new ElementBasedAdapter(this, new ElementViewHolderFactory());
            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewElements);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(_adapter);
        }

        protected override void OnResume()
        {
            base.OnResume();
            var elements = new List<ElementViewModel> { ViewModel.ProgressIndicatorViewModel, ViewModel.HeaderImageViewModel, ViewModel.HeaderViewModel, ViewModel.AllocationPreferenceViewModel, ViewModel.FundAllocationViewModel };
            elements.AddRange(ViewModel.FundAllocationElements ?? new List<ElementExpandableViewModel>());
            elements.AddRange(new ElementViewModel[] { ViewModel.AllocationInformationViewModel, ViewModel.ChangeApproachViewModel, ViewModel.DisclaimerViewModel, ViewModel.NextActionViewModel, ViewModel.NeedHelpActionViewModel });
            _adapter.UpdateData(elements.Where(e => e != null).ToList());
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
