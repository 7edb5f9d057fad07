/*
 * Holds a footer row's message view and, when the group account adapter binds a footer position,
 * fills it with that footer data's text.
 */
using Android.Text;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;

namespace SolsaVia.Droid.Views.Products.Detail.GroupAccounts
{
    public class GroupAccountFooterViewHolder : BaseViewHolder<GroupAccountFooterDisplayData>
    {
        private readonly TextView footerTextView;

        public GroupAccountFooterViewHolder(View view) : base(view)
        {
            // The view is looked up once here, so rebinding a recycled row only has to set the
            // text.
            footerTextView = view.FindViewById<TextView>(Resource.Id.footer_message);
        }

        public override void BindViewHolder(GroupAccountFooterDisplayData dataSource)
        {
            footerTextView.Text = dataSource.Text;
        }
    }
}
