/*
 * Row holder for the list's top header. It finds the label by the id passed in and shows the bound
 * string.
 */
using Android.Views;
using Bellalin.Mobile.Presentation.Droid;
using Android.Widget;

namespace SolsaVia.Droid.Views.Support.ContactUs
{
    public class HeaderViewHolder : BaseViewHolder<string>
    {
        private readonly TextView _headerText;
        
        public HeaderViewHolder(View itemView, int labelId) : base(itemView)
        {
            _headerText = itemView.FindViewById<TextView>(labelId);
        }
        public override void BindViewHolder(string dataSource)
        {
            _headerText.Text = dataSource;
        }
    }
}
