/*
 * Android screen where the user chooses one of five value options for a vehicle or types a value
 * by hand. Each of the five CheckedTextViews is paired by position with an item of
 * EnterValueDisplayDataItems, and a tap calls ItemSelected on the matching item. The view model's
 * PropertyChanged events then drive the check marks, the Next button and whether the manual input
 * container is shown. The input field is bound to ValueEntered and Next to NextCommand, and
 * OnDestroy removes the PropertyChanged, EditorAction and Click handlers added in OnCreate.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.Binding.Extensions;
using SolsaVia.Core.Models.DisplayData.ReplaceVehicle;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle;

[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
public class EnterValueView : BaseSolsaViaView<EnterValueViewModel>
{
    private CheckedTextView _checkedViewOptionOne;
    private CheckedTextView _checkedViewOptionTwo;
    private CheckedTextView _checkedViewOptionThree;
    private CheckedTextView _checkedViewOptionFour;
    private CheckedTextView _checkedViewOptionFive;
    /// <summary>
    /// Holds the five option views in display order. A view's position in this list is its index
    /// into EnterValueDisplayDataItems, which both CheckedView_Click and UpdateCheckedViewOptions
    /// rely on.
    /// </summary>
    private IList<CheckedTextView> _checkedOptionsViews;
    private Button _buttonNext;
    private RelativeLayout _containerEnterTheValue;
    private EditText _inputValueOfVehicle;

    protected override void OnCreate(Bundle bundle)
    {
        base.OnCreate(bundle);

        SetContentView(Resource.Layout.enter_value_view);

        var toolBar = FindViewById<RelativeLayout>(Resource.Id.toolBar);
        var titleTextView = toolBar.FindViewById<Android.Widget.TextView>(Resource.Id.titleText);
        titleTextView.Text = ViewTitleStrings.EnterValueTitle;

        _containerEnterTheValue = FindViewById<RelativeLayout>(Resource.Id.containerEnterTheValue);

        FindViewById<TextView>(Resource.Id.approximateValueOfVehicle).SetTextAndFont(ReplaceVehicleStrings.ApproximateValueOfVehicle, Bellalin.Mobile.Presentation.Models.FontStyle.GeneralContentBold);
        FindViewById<TextView>(Resource.Id.enterValueOfVehicle).SetTextAndFont(ReplaceVehicleStrings.EnterValueOfVehicle, Bellalin.Mobile.Presentation.Models.FontStyle.GeneralContentBold);
        FindViewById<TextView>(Resource.Id.poundSign).SetTextAndFont(CommonStrings.ValueSeparatorPound, Bellalin.Mobile.Presentation.Models.FontStyle.GeneralContent);

        _checkedViewOptionOne = FindViewById<CheckedTextView>(Resource.Id.checkedOptionOne);
        _checkedViewOptionTwo = FindViewById<CheckedTextView>(Resource.Id.checkedOptionTwo);
        _checkedViewOptionThree = FindViewById<CheckedTextView>(Resource.Id.checkedOptionThree);
        _checkedViewOptionFour = FindViewById<CheckedTextView>(Resource.Id.checkedOptionFour);
        _checkedViewOptionFive = FindViewById<CheckedTextView>(Resource.Id.checkedOptionFive);

        _checkedOptionsViews = new List<CheckedTextView>
        {
            _checkedViewOptionOne,
            _checkedViewOptionTwo,
            _checkedViewOptionThree,
            _checkedViewOptionFour,
            _checkedViewOptionFive
        };

        // EnterValueDisplayDataItems needs at least five items, in the same order as
        // _checkedOptionsViews.
        SetupCheckedView(_checkedViewOptionOne, ViewModel.EnterValueDisplayDataItems[0]);
        SetupCheckedView(_checkedViewOptionTwo, ViewModel.EnterValueDisplayDataItems[1]);
        SetupCheckedView(_checkedViewOptionThree, ViewModel.EnterValueDisplayDataItems[2]);
        SetupCheckedView(_checkedViewOptionFour, ViewModel.EnterValueDisplayDataItems[3]);
        SetupCheckedView(_checkedViewOptionFive, ViewModel.EnterValueDisplayDataItems[4]);


        _inputValueOfVehicle = FindViewById<EditText>(Resource.Id.inputValueOfVehicle);
        _inputValueOfVehicle.FocusableInTouchMode = true;
        _inputValueOfVehicle.Hint = ReplaceVehicleStrings.EnterValuePlaceholder;
        _inputValueOfVehicle.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.GeneralContent);

        _buttonNext = FindViewById<Button>(Resource.Id.buttonNext);

        BindingBuilder.Using<Button>()
            .Bind(_buttonNext)
            .To(ViewModel, vm => vm.NextCommand)
            .Apply();

        // The typed text reaches the view model only through this binding to ValueEntered; the
        // view itself never reads the field.
        BindingBuilder.Using<EditText>()
            .Bind(_inputValueOfVehicle)
            .To(ViewModel, vm => vm.ValueEntered)
            .Apply();

        _buttonNext.SetTextAndFont(CommonStrings.Next, Bellalin.Mobile.Presentation.Models.FontStyle.GeneralContentBold);
        _buttonNext.Enabled = ViewModel.IsNextEnabled;

        Progress = ViewModel.JourneyProgress;

        ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        _inputValueOfVehicle.EditorAction += InputValueOfVehicle_EditorAction;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        _inputValueOfVehicle.EditorAction -= InputValueOfVehicle_EditorAction;
        // Detaches the Click handler that SetupCheckedView attached to each option view.
        _checkedOptionsViews.ToList().ForEach(checkedTextView => checkedTextView.Click -= CheckedView_Click);
    }

    private void CheckedView_Click(object sender, EventArgs e)
    {
        var checkedText = sender as CheckedTextView;
        // IndexOf maps the tapped view back to its position, so the third option gives index 2 and
        // selects EnterValueDisplayDataItems[2]. Checked is not set here; check marks change only
        // in UpdateCheckedViewOptions when the view model reports EnterValueDisplayDataItems.
        var index = _checkedOptionsViews.IndexOf(checkedText);

        ViewModel.EnterValueDisplayDataItems[index].ItemSelected();
    }

    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(ViewModel.IsManualInputRequired):
                UpdateVisibilityOfValueInputField();
                break;
            case nameof(ViewModel.IsNextEnabled):
                _buttonNext.Enabled = ViewModel.IsNextEnabled;
                break;
            case nameof(ViewModel.EnterValueDisplayDataItems):
                UpdateCheckedViewOptions();
                break;
        }
    }

    private void UpdateVisibilityOfValueInputField()
    {
        // Showing the field clears any earlier text, focuses it and opens the keyboard. Hiding it
        // closes the keyboard first.
        if (ViewModel.IsManualInputRequired)
        {
            _inputValueOfVehicle.Text = string.Empty;
            _inputValueOfVehicle.RequestFocus();
            _inputValueOfVehicle.ShowKeyboard();
            _containerEnterTheValue.Visibility = ViewStates.Visible;
        }
        else
        {
            _inputValueOfVehicle.HideKeyboard();
            // Invisible rather than Gone keeps the container's space in the layout, so the
            // surrounding views do not shift.
            _containerEnterTheValue.Visibility = ViewStates.Invisible;
        }
    }

    private void UpdateCheckedViewOptions()
    {
        // The loop runs over the item count, so the list must not hold more items than there are
        // option views. Each view's Checked mirrors IsSelected of the item at the same index.
        for (var i = 0; i < ViewModel.EnterValueDisplayDataItems.Count; i++)
        {
            var displayDataItem = ViewModel.EnterValueDisplayDataItems[i];
            _checkedOptionsViews[i].Checked = displayDataItem.IsSelected;
        }
    }

    private void InputValueOfVehicle_EditorAction(object sender, TextView.EditorActionEventArgs e)
    {
        // Any editor action, such as Done on the keyboard, only closes the keyboard here.
        _inputValueOfVehicle.HideKeyboard();
    }

    /// <summary>
    /// The item's Tag becomes the view's ContentDescription, which accessibility services read
    /// aloud. The Click handler attached here is removed in OnDestroy.
    /// </summary>
    private void SetupCheckedView(CheckedTextView checkedView, EnterValueDisplayDataItem displayDataItem)
    {
        checkedView.SetTextAndFont(displayDataItem.Title, Bellalin.Mobile.Presentation.Models.FontStyle.GeneralContent);
        checkedView.ContentDescription = displayDataItem.Tag;
        checkedView.Click += CheckedView_Click;
    }
}
