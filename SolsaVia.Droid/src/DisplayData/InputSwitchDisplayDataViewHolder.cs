/*
 * Wraps the SwitchListItem found in the row view. Each bind passes the whole input-switch display
 * data to the item's SetUp, so the item decides how the switch is shown.
 */
using Android.Views;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Lists;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace SolsaVia.Droid.Views.DisplayData
{
    public class InputSwitchDisplayDataViewHolder : BaseViewHolder<InputSwitchDisplayData>
    {
        private readonly SwitchListItem _switchItem;

        public InputSwitchDisplayDataViewHolder(View view) : base(view)
        {
            _switchItem = view.FindViewById<SwitchListItem>(Resource.Id.InputSwitchDisplayData);
        }

        public override void BindViewHolder(InputSwitchDisplayData dataSource)
        {
            _switchItem.SetUp(dataSource);
        }
    }
}
