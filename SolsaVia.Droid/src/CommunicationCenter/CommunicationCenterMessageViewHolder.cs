/*
 * Draws one message row in the communication center list and forwards taps on the row to the
 * command carried by its data. The click handler is attached once in the constructor.
 * BindViewHolder runs each time the row is reused for another item: it rewrites every text, style
 * and divider and swaps in that item's command.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;
using SolsaVia.Core.ViewModels.CommunicationCenter;

namespace SolsaVia.Droid.Views.CommunicationCenter
{
    public class CommunicationCenterMessageViewHolder : BaseViewHolder<CommunicationCenterMessageDisplayData>
    {
        /// <summary>
        /// Replaced on every bind so a recycled row never runs the command of the item it showed
        /// before.
        /// </summary>
        private IAsyncCommand _tappedCommand;

        private readonly ImageView _imageIcon;
        private readonly TextView _labelTitle;
        private readonly TextView _labelDescription;
        private readonly TextView _labelStatus;
        private readonly View _dividerFullWidth;
        private readonly View _dividerPartialWidth;

        public CommunicationCenterMessageViewHolder(View view)
            : base(view)
        {
            _imageIcon = view.FindViewById<ImageView>(Resource.Id.imageIcon);
            _labelTitle = view.FindViewById<TextView>(Resource.Id.labelTitle);
            _labelDescription = view.FindViewById<TextView>(Resource.Id.labelDescription);
            _labelStatus = view.FindViewById<TextView>(Resource.Id.labelStatus);
            _dividerFullWidth = view.FindViewById<View>(Resource.Id.dividerFullWidth);
            _dividerPartialWidth = view.FindViewById<View>(Resource.Id.dividerPartialWidth);

            // Subscribed here only, once per holder, so rebinding never adds further handlers.
            ItemView.Click += ItemViewOnClick;
        }

        public override void BindViewHolder(CommunicationCenterMessageDisplayData displayData)
        {
            _imageIcon.LoadImage(displayData.IconUrl);
            _labelTitle.Text = displayData.Header;
            _labelDescription.Text = displayData.Body;
            _labelStatus.Text = displayData.Status;

            // Both branches set all three labels, so styles from the item previously bound to this
            // holder do not carry over; unread rows get the bold variants.
            if (displayData.IsRead)
            {
                TextViewCompat.SetTextAppearance(_labelTitle, Resource.Style.TextAppearance_Regular);
                TextViewCompat.SetTextAppearance(_labelDescription, Resource.Style.TextAppearance_Small);
                TextViewCompat.SetTextAppearance(_labelStatus, Resource.Style.TextAppearance_Small);
            }
            else
            {
                TextViewCompat.SetTextAppearance(_labelTitle, Resource.Style.TextAppearance_Bold);
                TextViewCompat.SetTextAppearance(_labelDescription, Resource.Style.TextAppearance_Small_Bold);
                TextViewCompat.SetTextAppearance(_labelStatus, Resource.Style.TextAppearance_Small_Bold);
            }

            // The last row gets the full-width divider and every other row the partial one;
            // exactly one of the two is visible.
            if (displayData.IsLastItem)
            {
                _dividerFullWidth.Visibility = ViewStates.Visible;
                _dividerPartialWidth.Visibility = ViewStates.Gone;
            }
            else
            {
                _dividerFullWidth.Visibility = ViewStates.Gone;
                _dividerPartialWidth.Visibility = ViewStates.Visible;
            }

            _tappedCommand = displayData.DisplayDataTappedCommand;
        }

        private void ItemViewOnClick(object sender, EventArgs e)
        {
            // The task is not awaited; a null command makes the tap do nothing.
            _tappedCommand?.ExecuteAsync(null).ConfigureAwait(false);
        }
    }
}
