using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// A row with a label and an on/off switch. IsOn follows the switch; ValueChangedCommand (when
    /// set) runs with the new value each time the user flips it. A disabled row shows its value but
    /// cannot be flipped.
    /// </summary>
    public class InputSwitchDisplayData : BaseDisplayData
    {
        private string _title;
        private string _description;
        private bool _isOn;
        private bool _isEnabled = true;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// Optional second line under the title.
        /// </summary>
        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public bool IsOn
        {
            get => _isOn;
            set => SetProperty(ref _isOn, value);
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public IAsyncCommand<bool> ValueChangedCommand { get; set; }
    }
}
