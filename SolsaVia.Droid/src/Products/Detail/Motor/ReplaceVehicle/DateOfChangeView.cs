/*
 * Android screen where the user picks the date a vehicle change takes effect, within the MinDate
 * to MaxDate range from DateOfChangeViewModel. OnCreate calls ViewModel.SetUp, shows MinDate in a
 * DateSelectionView, binds Next to NextCommand and listens for NextButtonEnabled changes. Tapping
 * the date row opens a DatePickerDialog limited to that range. DateSetCallbackEvent checks the
 * chosen date again, reports the result through ValidChangeDateCommand and stores the date in
 * DateOfChange when it is in range.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.Binding.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;
using System;
using System.ComponentModel;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle;

[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
public class DateOfChangeView : BaseSolsaViaView<DateOfChangeViewModel>
{
    private Android.Widget.Button _buttonNext;
    private DateSelectionView _dateSelectionView;

    protected override void OnCreate(Bundle bundle)
    {
        base.OnCreate(bundle);

        SetContentView(Resource.Layout.date_of_change_view);

        // SetUp is called before MinDate is read for the initial sub-header and before the
        // bindings are made.
        ViewModel.SetUp();

        var whenChangeTakePlaceTextView = FindViewById<Android.Widget.TextView>(Resource.Id.whenChangeTakePlace);
        var daysInAdvanceTextView = FindViewById<Android.Widget.TextView>(Resource.Id.daysInAdvance);
        whenChangeTakePlaceTextView.SetTextAndFont(ReplaceVehicleStrings.WhenChangeTakePlace, Bellalin.Mobile.Presentation.Models.FontStyle.GeneralContentBold);
        daysInAdvanceTextView.SetTextAndFont(ReplaceVehicleStrings.ChangesToPolicyDaysInAdvance, Bellalin.Mobile.Presentation.Models.FontStyle.Help);

        var toolBar = FindViewById<Android.Widget.RelativeLayout>(Resource.Id.toolBar);
        var titleTextView = toolBar.FindViewById<Android.Widget.TextView>(Resource.Id.titleText);
        titleTextView.Text = ViewTitleStrings.DateOfChangeTitle;

        _dateSelectionView = FindViewById<DateSelectionView>(Resource.Id.dateSelectionView);
        // Initialize must run before UpdateSubHeader, because it inflates the row and stores the
        // sub-header label. The "D" format gives the current culture's long date pattern.
        _dateSelectionView.Initialize(ReplaceVehicleStrings.SetChangeDate, ViewModel.MinDate.ToString("D"));
        _dateSelectionView.Click += DateSelectionView_Click;

        _buttonNext = FindViewById<Android.Widget.Button>(Resource.Id.buttonNext);
        _buttonNext.SetTextAndFont(CommonStrings.Next, Bellalin.Mobile.Presentation.Models.FontStyle.GeneralContentBold);

        ViewModel.PropertyChanged += ViewModel_PropertyChanged;

        BindingBuilder.Using<Android.Widget.Button>()
            .Bind(_buttonNext)
            .To(ViewModel, vm => vm.NextCommand)
            .Apply();

        Progress = ViewModel.JourneyProgress;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        _dateSelectionView.Click -= DateSelectionView_Click;
        ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
    }

    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ViewModel.NextButtonEnabled))
        {
            _buttonNext.Enabled = ViewModel.NextButtonEnabled;
        }
    }

    private void DateSelectionView_Click(object sender, EventArgs e)
    {
        var minDate = ViewModel.MinDate;

        var dialog = new DatePickerDialog(this, DateSetCallbackEvent, minDate.Year, minDate.Month, minDate.Day);

        var startDate = new DateTime(1970, 1, 1);
        // The DatePicker limits are milliseconds since the 1970 start date. For example, a date
        // one day after it gives 86,400,000.
        var minDateMillis = (long)(ViewModel.MinDate - startDate).TotalMilliseconds;
        var maxDateMillis = (long)(ViewModel.MaxDate - startDate).TotalMilliseconds;

        var datePicker = dialog.DatePicker;
        datePicker.MinDate = minDateMillis;
        datePicker.MaxDate = maxDateMillis;
        // The picker's selection starts at MinDate, so it opens on the earliest allowed day.
        datePicker.DateTime = ViewModel.MinDate;

        dialog.Show();
    }

    private void DateSetCallbackEvent(object sender, DatePickerDialog.DateSetEventArgs e)
    {
        // The range is checked again even though the picker is bounded. An out-of-range date sends
        // false to ValidChangeDateCommand and leaves DateOfChange unchanged.
        if (e.Date >= ViewModel.MinDate && e.Date <= ViewModel.MaxDate)
        {
            ViewModel.ValidChangeDateCommand.Execute(true);
            ViewModel.DateOfChange = e.Date;
        }
        else
        {
            ViewModel.ValidChangeDateCommand.Execute(false);
        }

        // The sub-header shows the picked date whether or not it was accepted.
        _dateSelectionView.UpdateSubHeader(e.Date.ToString("D"));
    }
}
