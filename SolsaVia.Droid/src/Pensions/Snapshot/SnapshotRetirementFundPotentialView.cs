/*
 * Fragment for the retirement fund potential snapshot step. The child view is bound to
 * ChildViewModel with the binder, binding builder and activity first, and the view model's SetUp
 * follows.
 */
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.ViewModels.Pensions.Snapshot;

namespace SolsaVia.Droid.Views.Pensions.Snapshot
{
    public class SnapshotRetirementFundPotentialView : BaseFragment<SnapshotRetirementFundPotentialViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.view_snapshot_retirement_fund_potential, container, false);
            var childView = view.FindViewById<Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot.SnapshotRetirementFundPotentialChildView>(Resource.Id.view_snapshot_retirement_fund_potential_view_child);
            childView.SetUp(ViewModel.ChildViewModel, Binder, BindingBuilder, Activity);

            // Any return value from SetUp is ignored here.
            ViewModel.SetUp();

            return view;
        }
    }
}
