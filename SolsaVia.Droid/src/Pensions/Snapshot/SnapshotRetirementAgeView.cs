/*
 * Fragment for the retirement age snapshot step. It inflates its layout and sets up the child view
 * with the child view model, binder, binding builder and activity. The view model's SetUp is
 * called only after the child is set up.
 */
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.ViewModels.Pensions.Snapshot;

namespace SolsaVia.Droid.Views.Pensions.Snapshot
{
    public class SnapshotRetirementAgeView : BaseFragment<SnapshotRetirementAgeViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.view_snapshot_retirement_age, container, false);
            var childView = view.FindViewById<Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot.SnapshotRetirementAgeChildView>(Resource.Id.view_snapshot_retirement_age_view_child);
            childView.SetUp(ViewModel.ChildViewModel, Binder, BindingBuilder, Activity);

            // Runs after the child has been given ChildViewModel.
            ViewModel.SetUp();

            return view;
        }
    }
}
