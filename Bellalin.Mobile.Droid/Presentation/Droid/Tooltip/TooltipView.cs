using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Bellalin.Mobile.Presentation.Droid.Tooltip
{
    /// <summary>
    /// Shows a tooltip (title and text) by an anchor view: the tooltip's texts are put into the
    /// placeholder view (a view group the layout keeps for it) and shown; a tap on the tooltip, a
    /// second Show for the same anchor or Dismiss hides it again. Without a placeholder group the
    /// text is shown as a toast.
    /// </summary>
    public class TooltipView
    {
        private ViewGroup _placeholder;
        private LinearLayout _bubble;

        /// <summary>
        /// The anchor of the tooltip on show (null when none is shown).
        /// </summary>
        public View Anchor { get; private set; }

        public Bellalin.Mobile.Presentation.Tooltip.Tooltip Tooltip { get; private set; }

        public bool IsShowing => Anchor != null;

        public TextView TitleView { get; private set; }

        public TextView TextView { get; private set; }

        public void Show(Context context, View placeholderView, View anchorView, Bellalin.Mobile.Presentation.Tooltip.Tooltip tooltip)
        {
            if (tooltip == null)
            {
                return;
            }

            if (IsShowing && anchorView == Anchor)
            {
                Dismiss();
                return;
            }

            Dismiss();

            if (!(placeholderView is ViewGroup placeholder))
            {
                var text = string.IsNullOrEmpty(tooltip.Title) ? tooltip.Text : tooltip.Title + "\n" + tooltip.Text;
                Toast.MakeText(context, text, ToastLength.Long).Show();
                return;
            }

            _placeholder = placeholder;
            _bubble = new LinearLayout(context) { Orientation = Orientation.Vertical };
            TitleView = new TextView(context)
            {
                Text = tooltip.Title,
                Visibility = string.IsNullOrEmpty(tooltip.Title) ? ViewStates.Gone : ViewStates.Visible
            };
            TextView = new TextView(context) { Text = tooltip.Text };
            _bubble.AddView(TitleView);
            _bubble.AddView(TextView);
            _bubble.Click += (sender, e) => Dismiss();
            _placeholder.AddView(_bubble);
            _placeholder.Visibility = ViewStates.Visible;

            Anchor = anchorView;
            Tooltip = tooltip;
        }

        public void Dismiss()
        {
            if (_placeholder != null && _bubble != null)
            {
                _placeholder.RemoveView(_bubble);
            }

            _placeholder = null;
            _bubble = null;
            TitleView = null;
            TextView = null;
            Anchor = null;
            Tooltip = null;
        }
    }
}
