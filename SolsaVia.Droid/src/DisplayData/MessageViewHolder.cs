/*
 * Shows a message in a single cached label. Each bind sets the label's text from the message and
 * its content description from the tag, the same way as the low-priority holder.
 */
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace SolsaVia.Droid.Views.DisplayData
{
    public class MessageViewHolder : BaseViewHolder<MessageDisplayData>
    {
        private readonly TextView _labelMessage;

        public MessageViewHolder(View view) : base(view)
        {
            _labelMessage = view.FindViewById<TextView>(Resource.Id.LabelMessage);
        }

        public override void BindViewHolder(MessageDisplayData dataSource)
        {
            _labelMessage.ContentDescription = dataSource.Tag;
            _labelMessage.Text = dataSource.Message;
        }
    }
}
