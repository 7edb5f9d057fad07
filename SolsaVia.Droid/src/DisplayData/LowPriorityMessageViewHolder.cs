/*
 * Shows a low-priority message in one text label. The constructor caches the label, and each bind
 * writes the message as the text and the data's tag as the accessibility content description.
 */
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace SolsaVia.Droid.Views.DisplayData
{
    public class LowPriorityMessageViewHolder : BaseViewHolder<LowPriorityMessageDisplayData>
    {
        private readonly TextView _labelMessage;

        public LowPriorityMessageViewHolder(View view) : base(view)
        {
            _labelMessage = view.FindViewById<TextView>(Resource.Id.LabelMessage);
        }

        public override void BindViewHolder(LowPriorityMessageDisplayData dataSource)
        {
            _labelMessage.ContentDescription = dataSource.Tag;
            _labelMessage.Text = dataSource.Message;
        }
    }
}
