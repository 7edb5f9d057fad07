/*
 * Fills the two text labels of a quote summary row from the title and value of its display data,
 * looking the labels up once when the holder is created.
 */
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;

namespace SolsaVia.Droid.Views.Explore
{
    public class NewBusinessQuoteSummaryTitleValueViewHolder : BaseViewHolder<NewBusinessQuoteTitleValueDisplayData>
    {
        private readonly TextView _labelNewBusinessQuoteSummaryTitle;
        private readonly TextView _labelNewBusinessQuoteSummaryValue;

        public NewBusinessQuoteSummaryTitleValueViewHolder(
            View view)
            : base(view)
        {
            // The labels are looked up in the constructor, so each rebind only sets text instead
            // of searching the view tree again.
            _labelNewBusinessQuoteSummaryTitle = view.FindViewById<TextView>(Resource.Id.label_new_business_quote_summary_title);
            _labelNewBusinessQuoteSummaryValue = view.FindViewById<TextView>(Resource.Id.label_new_business_quote_summary_value);
        }

        public override void BindViewHolder(NewBusinessQuoteTitleValueDisplayData dataSource)
        {
            _labelNewBusinessQuoteSummaryTitle.Text = dataSource.Title;
            _labelNewBusinessQuoteSummaryValue.Text = dataSource.Value;
        }
    }
}
