/*
 * Shows an ElementActionViewModel as a single button. Its text and enabled state come from the
 * view model, and its clicks pass the view model's command to Run.
 */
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
    public class ElementActionView : ElementView<ElementActionViewModel>
    {
        public ElementActionView(Context context) : base(context)
        {
        }

        public ElementActionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementActionView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private Button _button;

        /// <summary>
        /// Exposes the button built in BuildChildren; it is null before BuildChildren has run.
        /// </summary>
        public Button Button => _button;

        protected override void BuildChildren()
        {
            _button = new Button(Context);
            _button.Click += (sender, e) => Run(ViewModel?.Command);
            AddView(_button);
        }

        protected override void Refresh()
        {
            _button.Text = ViewModel.Text;
            _button.Enabled = ViewModel.Enabled;
            // The enabled flag is copied to both the button and this element view, so both take
            // the disabled state.
            Enabled = ViewModel.Enabled;
        }
    }
}
