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
            // A tap anywhere on the row (outside its links) ticks or unticks the box.
            Click += (sender, e) => _checkBox.Toggle();
        }

        protected override void Refresh()
        {
            _refreshing = true;
            _checkBox.Checked = ViewModel.IsChecked;
            _refreshing = false;
            _label.SetUp(ViewModel.Label);
        }
    }
}
