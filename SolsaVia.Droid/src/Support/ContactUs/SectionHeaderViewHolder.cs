/*
 * Row holder for a group heading. It finds the label by the id passed in and shows the bound
 * string.
 */
using Android.Views;
using Bellalin.Mobile.Presentation.Droid;
using Android.Widget;

namespace SolsaVia.Droid.Views.Support.ContactUs
{
    public class SectionHeaderViewHolder : BaseViewHolder<string>
    {
        private readonly TextView _header;
        public SectionHeaderViewHolder(View itemView, int labelId) : base(itemView)
        {
            _header = itemView.FindViewById<TextView>(labelId);
        }

        public override void BindViewHolder(string dataSource)
        {
            _header.Text = dataSource;
        }
    }
}
