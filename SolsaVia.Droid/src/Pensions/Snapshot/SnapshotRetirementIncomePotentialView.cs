/*
 * Inflates the income potential layout, then binds the child view to ChildViewModel using the
 * binder, binding builder and host activity, and calls the view model's SetUp last. Because the
 * child is set up with Activity, OnCreateView only works while the fragment is attached.
 */
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.ViewModels.Pensions.Snapshot;

namespace SolsaVia.Droid.Views.Pensions.Snapshot
{
    /// <summary>
    /// Fragment hosting the income-potential child view.
    /// </summary>
    public class SnapshotRetirementIncomePotentialView : BaseFragment<SnapshotRetirementIncomePotentialViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.view_snapshot_retirement_income_potential, container, false);
            var childView = view.FindViewById<Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot.SnapshotRetirementIncomePotentialChildView>(Resource.Id.view_snapshot_retirement_income_potential_view_child);
            childView.SetUp(ViewModel.ChildViewModel, Binder, BindingBuilder, Activity);

            // Comes after the child setup, matching the other retirement snapshot fragments.
            ViewModel.SetUp();

            return view;
        }
    }
}
