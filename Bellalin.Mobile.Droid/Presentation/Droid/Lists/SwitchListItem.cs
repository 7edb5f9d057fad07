/*
 * Binds a row to an InputSwitchDisplayData. SetUp moves the PropertyChanged subscription from the
 * old data to the new, and Refresh copies every shown field from the data whenever any property
 * changes. The _updating flag tells user flips apart from code-driven ones: while Refresh sets
 * Checked, OnCheckedChange returns early, so only a user toggle writes IsOn and runs
 * ValueChangedCommand.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace Bellalin.Mobile.Presentation.Droid.Lists
{
    /// <summary>
    /// A row with a title, an optional description and an on/off switch, showing an
    /// InputSwitchDisplayData: the switch follows the data's IsOn (also when the data changes
    /// later), and flipping it sets IsOn and runs the data's ValueChangedCommand with the new value.
    /// </summary>
    public class SwitchListItem : LinearLayout
    {
        private TextView _title;
        private TextView _description;
        private Switch _switch;
        private InputSwitchDisplayData _data;
        private bool _updating;

        public SwitchListItem(Context context) : base(context)
        {
            Initialise();
        }

        public SwitchListItem(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialise();
        }

        /// <summary>
        /// This constructor skips Initialise, so the title, description and switch are created by
        /// the first SetUp call. Until then, their properties return null.
        /// </summary>
        public SwitchListItem(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public TextView TitleView => _title;

        public TextView DescriptionView => _description;

        public Switch Switch => _switch;

        public InputSwitchDisplayData DisplayData => _data;

        public void SetUp(InputSwitchDisplayData data)
        {
            Initialise();

            // Unsubscribing from the previous data first stops an old item from refreshing this
            // row after the row is given other data. A null argument also leaves the row listening
            // to nothing.
            if (_data != null)
            {
                _data.PropertyChanged -= OnDataPropertyChanged;
            }

            _data = data;

            if (_data == null)
            {
                Visibility = ViewStates.Gone;
                return;
            }

            Visibility = ViewStates.Visible;
            _data.PropertyChanged += OnDataPropertyChanged;
            Refresh();
        }

        /// <summary>
        /// Any property change, whatever its name, triggers a full Refresh of all fields.
        /// </summary>
        private void OnDataPropertyChanged(object sender, PropertyChangedEventArgs e) => Refresh();

        private void Refresh()
        {
            _updating = true;
            try
            {
                _title.Text = _data.Title;
                _description.Text = _data.Description;
                _description.Visibility = string.IsNullOrEmpty(_data.Description) ? ViewStates.Gone : ViewStates.Visible;
                _switch.Checked = _data.IsOn;
                _switch.Enabled = _data.IsEnabled;
                ContentDescription = _data.Tag;
            }
            finally
            {
                // finally clears the flag even when a setter throws, so later user toggles are not
                // ignored.
                _updating = false;
            }
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (_updating || _data == null)
            {
                return;
            }

            var isOn = _switch.Checked;
            // If setting IsOn raises PropertyChanged, the resulting Refresh runs with _updating
            // set, so the CheckedChange it may cause does not run the command a second time.
            _data.IsOn = isOn;
            var command = _data.ValueChangedCommand;
            // The new value is passed to both CanExecute and ExecuteAsync; turning the switch off
            // passes false to both. The task is started and not awaited.
            if (command != null && command.CanExecute(isOn))
            {
                command.ExecuteAsync(isOn).ConfigureAwait(false);
            }
        }

        private void Initialise()
        {
            if (_title != null)
            {
                return;
            }

            Orientation = Orientation.Horizontal;
            var texts = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            _title = new TextView(Context);
            _description = new TextView(Context) { Visibility = ViewStates.Gone };
            texts.AddView(_title);
            texts.AddView(_description);
            _switch = new Switch(Context);
            _switch.CheckedChange += OnCheckedChange;
            AddView(texts);
            AddView(_switch);
        }
    }
}
