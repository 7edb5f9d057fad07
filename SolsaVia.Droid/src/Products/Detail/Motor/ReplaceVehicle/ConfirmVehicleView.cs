/*
 * Android screen that lists vehicle details from ConfirmVehicleViewModel in a RecyclerView and
 * offers a Next button. OnCreate builds the adapter from the view model's VehicleTapped and
 * NotTheRightVehicleCommand and loads the current VehicleDisplayDataItems. It binds Next to
 * NextCommand and subscribes to PropertyChanged, and OnDestroy removes that subscription. After
 * creation, changes to the item list or to IsNextEnabled reach the screen only through
 * ViewModel_PropertyChanged.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.Binding.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle.ConfirmVehicle;
using System.ComponentModel;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle;

[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
public class ConfirmVehicleView : BaseSolsaViaView<ConfirmVehicleViewModel>
{
    private Android.Widget.Button _buttonNext;
    private ConfirmVehicleAdapter _adapter;

    protected override void OnCreate(Bundle bundle)
    {
        base.OnCreate(bundle);

        SetContentView(Resource.Layout.confirm_vehicle_view);

        _buttonNext = FindViewById<Android.Widget.Button>(Resource.Id.buttonNext);

        // The adapter is created and filled before it is attached to the RecyclerView below, so
        // the list shows the current items on its first layout.
        _adapter = new ConfirmVehicleAdapter(this, ViewModel.VehicleTapped, ViewModel.NotTheRightVehicleCommand);
        _adapter.UpdateDisplayData(ViewModel.VehicleDisplayDataItems);

        var recyclerView = FindViewById<RecyclerView>(Resource.Id.vehicleDataContainer);
        recyclerView.SetLayoutManager(new LinearLayoutManager(this));
        // GetDimension returns the SpaceSmall dimension in pixels as a float, which is truncated
        // to int for the row spacing.
        recyclerView.AddItemDecoration(new VerticalSpaceItemDecoration((int)this.Resources.GetDimension(Resource.Dimension.SpaceSmall)));
        recyclerView.SetAdapter(_adapter);

        var toolBar = FindViewById<Android.Widget.RelativeLayout>(Resource.Id.toolBar);
        var titleTextView = toolBar.FindViewById<Android.Widget.TextView>(Resource.Id.titleText);
        titleTextView.Text = ViewTitleStrings.ConfirmVehicleTitle;

        BindingBuilder.Using<Android.Widget.Button>()
                .Bind(_buttonNext)
                .To(ViewModel, vm => vm.NextCommand)
                .Apply();

        Progress = ViewModel.JourneyProgress;

        _buttonNext.SetTextAndFont(CommonStrings.Next, Bellalin.Mobile.Presentation.Models.FontStyle.GeneralContentBold);
        // The initial enabled state is set directly because the PropertyChanged handler only
        // reacts to later changes.
        _buttonNext.Enabled = ViewModel.IsNextEnabled;
        ViewModel.PropertyChanged += ViewModel_PropertyChanged;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
    }

    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ViewModel.VehicleDisplayDataItems))
        {
            _adapter.UpdateDisplayData(ViewModel.VehicleDisplayDataItems);
            // After the adapter receives the new list, NotifyDataSetChanged makes the RecyclerView
            // rebind all visible rows.
            _adapter.NotifyDataSetChanged();
        }
        else if (e.PropertyName == nameof(ViewModel.IsNextEnabled))
        {
            _buttonNext.Enabled = ViewModel.IsNextEnabled;
        }
    }
}
