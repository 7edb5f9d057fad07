/*
 * Shows a picker row of title, current choice and optional icon, filled from the view model on
 * each Refresh; tapping the row or the choice label runs PickCommand through Run, with the
 * element's DataContext as the argument when the command can run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    public class ElementPickerWithTextAndIconView : ElementView<ElementPickerWithTextAndIconViewModel>
    {
        public ElementPickerWithTextAndIconView(Context context) : base(context)
        {
        }

        public ElementPickerWithTextAndIconView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementPickerWithTextAndIconView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private TextView _title;
        private TextView _selection;
        private ImageView _icon;

        protected override void BuildChildren()
        {
            _title = AddTextView();
            _selection = AddTextView();
            _icon = new ImageView(Context);
            AddView(_icon);
            // The handlers are attached while building, which can happen before SetUp, so the view
            // model may still be null here; Run skips a null command.
            Click += (sender, e) => Run(ViewModel?.PickCommand);
            _selection.Click += (sender, e) => Run(ViewModel?.PickCommand);
        }

        protected override void Refresh()
        {
            _title.Text = ViewModel.Title;
            // A null or empty selection shows the placeholder instead.
            _selection.Text = string.IsNullOrEmpty(ViewModel.SelectedText) ? ViewModel.Placeholder : ViewModel.SelectedText;
            _icon.Visibility = ViewModel.Icon == null ? ViewStates.Gone : ViewStates.Visible;
            _icon.LoadImageData(ViewModel.Icon, Context);
        }
    }
}
