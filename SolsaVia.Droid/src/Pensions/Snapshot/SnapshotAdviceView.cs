/*
 * Fragment for the snapshot advice step. OnCreateView inflates its layout, calls the view model's
 * SetUp, and then sets up the child view with the child view model, the host activity and the
 * binding builder. Here SetUp comes before the child setup.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions.Snapshot;

namespace SolsaVia.Droid.Views.Pensions.Snapshot
{
    public class SnapshotAdviceView : BaseFragment<SnapshotAdviceViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.view_snapshot_advice, container, false);
            var childView = view.FindViewById<Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot.SnapshotAdviceChildView>(Resource.Id.view_snapshot_advice_view_child);

            ViewModel.SetUp();

            // The child needs Activity, so this only works while the fragment is attached.
            childView.SetUp(ViewModel.ChildViewModel, Activity, BindingBuilder);

            return view;
        }
    }
}
