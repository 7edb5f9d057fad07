/*
 * Shows a communication-center footer row: the constructor finds the row's one text label once,
 * and each bind writes the display data's title into it.
 */
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.CommunicationCenter;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;

namespace SolsaVia.Droid.Views.CommunicationCenter
{
    public class CommunicationCenterFooterViewHolder : BaseViewHolder<CommunicationCenterFooterDisplayData>
    {
        private readonly TextView _labelFooterText;

        public CommunicationCenterFooterViewHolder(View view) : base(view)
        {
            // Looked up once here, so each bind does not search the view tree again.
            _labelFooterText = view.FindViewById<TextView>(Resource.Id.LabelFooterText);
        }

        public override void BindViewHolder(CommunicationCenterFooterDisplayData displayData)
        {
            _labelFooterText.Text = displayData.Title;
        }
    }
}
