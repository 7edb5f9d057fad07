using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;

namespace Bellalin.Mobile.Presentation.Droid.Cards
{
    /// <summary>
    /// The financial card template (product cards of accounts with values): the card's elements
    /// laid out by the details element factory.
    /// </summary>
    public class DisplayDataTemplateFinancialViewHolder : BaseCardDisplayDataTemplateViewHolder
    {
        public DisplayDataTemplateFinancialViewHolder(View itemView) : base(itemView)
        {
        }

        protected override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);
    }
}
