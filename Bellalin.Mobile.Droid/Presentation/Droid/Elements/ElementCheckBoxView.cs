using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    public class ElementCheckBoxView : ElementView<ElementCheckBoxViewModel>
    {
        public ElementCheckBoxView(Context context) : base(context)
        {
        }

        public ElementCheckBoxView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementCheckBoxView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private CheckBox _checkBox;
        private ElementLinksView _label;
        private bool _refreshing;

        protected override void BuildChildren()
        {
            _checkBox = new CheckBox(Context);
            _checkBox.CheckedChange += (sender, e) =>
            {
                if (!_refreshing && ViewModel != null)
                {
                    ViewModel.IsChecked = _checkBox.Checked;
                }
            };
            AddView(_checkBox);
            _label = new ElementLinksView(Context);
            AddView(_label);
            // The whole row is the box's touch target, as its label is (the label's links keep their own).
            Click += (sender, e) => _checkBox.Toggle();
        }

        protected override void Refresh()
        {
            _refreshing = true;
            _checkBox.Checked = ViewModel.IsChecked;
            _refreshing = false;
            // A label without links is the check box's own text, so a tap on it ticks the box.
            var plainLabel = ViewModel.Label != null && ViewModel.Label.TextActions.Count == 0;
            _checkBox.Text = plainLabel ? ViewModel.Label.Message : null;
            _label.SetUp(plainLabel ? null : ViewModel.Label);
        }
    }
}
