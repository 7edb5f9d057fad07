/*
 * Shows a notification text with at most one action, whose label and command come from the view
 * model's Link pair (Item1 the text, Item2 the command). The same action is wired to both a
 * link-styled text line and a button, and Refresh shows exactly one of them, or neither when there
 * is no Link.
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
    public class ElementContextualNotificationView : ElementView<ElementContextualNotificationViewModel>
    {
        public ElementContextualNotificationView(Context context) : base(context)
        {
        }

        public ElementContextualNotificationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementContextualNotificationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private TextView _text;
        private TextView _link;
        private Button _button;

        /// <summary>
        /// The action shows as a link in the text's style (WithLink), else as a button.
        /// </summary>
        protected override void BuildChildren()
        {
            _text = AddTextView();
            _link = AddTextView();
            // Both taps read the command at tap time through null-conditionals, so a missing view
            // model or Link passes null to Run.
            _link.Click += (sender, e) => Run(ViewModel?.Link?.Item2);
            _button = new Button(Context);
            _button.Click += (sender, e) => Run(ViewModel?.Link?.Item2);
            AddView(_button);
        }

        protected override void Refresh()
        {
            _text.Text = ViewModel.Text;
            // For example, WithLink false and Link ("Retry", command) give a visible "Retry"
            // button and a collapsed link line.
            var hasLink = ViewModel.WithLink && ViewModel.Link != null;
            _link.Text = hasLink ? ViewModel.Link.Item1 : null;
            _link.Visibility = hasLink ? ViewStates.Visible : ViewStates.Gone;
            var hasButton = !ViewModel.WithLink && ViewModel.Link != null;
            _button.Text = hasButton ? ViewModel.Link.Item1 : null;
            _button.Visibility = hasButton ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
