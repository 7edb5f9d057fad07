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

        protected override void BuildChildren()
        {
            _text = AddTextView();
            _link = AddTextView();
            _link.Click += (sender, e) => Run(ViewModel?.Link?.Item2);
        }

        protected override void Refresh()
        {
            _text.Text = ViewModel.Text;
            var hasLink = ViewModel.WithLink && ViewModel.Link != null;
            _link.Text = hasLink ? ViewModel.Link.Item1 : null;
            _link.Visibility = hasLink ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
