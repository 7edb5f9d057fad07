/*
 * Fills a group account header row with two title and value pairs. The views are looked up once in
 * the constructor and reused each time the adapter rebinds a recycled row.
 */
using Android.Views;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;
using SolsaVia.Droid.Controls;

namespace SolsaVia.Droid.Views.Products.Detail.GroupAccounts
{
    public class GroupAccountHeaderViewHolder : BaseViewHolder<GroupAccountHeaderDisplayData>
    {
        private readonly TitleDetailHorizontal _fundValueView;
        private readonly TitleDetailHorizontal _accountNumberView;

        public GroupAccountHeaderViewHolder(View itemView) : base(itemView)
        {
            _fundValueView = itemView.FindViewById<TitleDetailHorizontal>(Resource.Id.fund_value_container);
            _accountNumberView = itemView.FindViewById<TitleDetailHorizontal>(Resource.Id.account_number_container);
        }

        public override void BindViewHolder(GroupAccountHeaderDisplayData dataSource)
        {
            // The numbered fields map by position: TitleOne and ValueOne go into
            // fund_value_container, and TitleTwo and ValueTwo go into account_number_container,
            // whatever the data actually holds.
            _fundValueView.SetHeaderText(dataSource.TitleOne);
            _fundValueView.SetDetailText(dataSource.ValueOne);
            _accountNumberView.SetHeaderText(dataSource.TitleTwo);
            _accountNumberView.SetDetailText(dataSource.ValueTwo);
        }
    }
}
