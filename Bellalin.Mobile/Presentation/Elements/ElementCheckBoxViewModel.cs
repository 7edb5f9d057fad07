using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A check box with a label that may hold links. Setting IsChecked raises CheckBoxStateChange
    /// with the new state.
    /// </summary>
    public class ElementCheckBoxViewModel : ElementViewModel
    {
        private bool _isChecked;

        public ElementCheckBoxViewModel(ElementLinksViewModel label, ElementMargins? margins = null, bool isChecked = false)
            : base(margins)
        {
            Label = label;
            _isChecked = isChecked;
        }

        public event EventHandler<bool> CheckBoxStateChange;

        public ElementLinksViewModel Label { get; }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (SetProperty(ref _isChecked, value))
                {
                    CheckBoxStateChange?.Invoke(this, value);
                }
            }
        }
    }
}
