/*
 * Data and view holder for one product row in the contact-us list. The item carries a title, an
 * image name and a click command. The holder shows the icon and title, and sends the title to the
 * command when the row is tapped.
 */
using System;
using Android.Views;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Icon;
using Android.Widget;

namespace SolsaVia.Droid.Views.Support.ContactUs
{
    public class ContactUsProductItem
    {
        public ContactUsProductItem(string title, string imageName, IAsyncCommand<string> itemClickedCommand)
        {
            Title = title;
            ImageName = imageName;
            ItemClickedCommand = itemClickedCommand;
        }

        public string Title { get; }
        public string ImageName { get; }
        public IAsyncCommand<string> ItemClickedCommand { get; }
    }

    public class ProductViewHolder : BaseViewHolder<ContactUsProductItem>
    {
        private readonly RoundedIconView _productIcon;
        private readonly TextView _itemText;
        private IAsyncCommand<string> _itemClickedCommand;

        public ProductViewHolder(View itemView, int iconId, int labelId) : base(itemView)
        {
            _productIcon = itemView.FindViewById<RoundedIconView>(iconId);
            _itemText = itemView.FindViewById<TextView>(labelId);
        }
        public override void BindViewHolder(ContactUsProductItem dataSource)
        {
            _itemClickedCommand = dataSource.ItemClickedCommand;
            
            // Removing before adding keeps exactly one handler on the recycled row view.
            ItemView.Click -= ItemView_OnClick;
            ItemView.Click += ItemView_OnClick;
            
            // Visibility is set in both branches because a recycled holder may carry the previous
            // row's state. A name failing IsNotNullOrEmpty hides the icon.
            if (dataSource.ImageName.IsNotNullOrEmpty())
            {
                _productIcon.SetIconImage(dataSource.ImageName);
                _productIcon.Visibility = ViewStates.Visible;
            }
            else
            {
                _productIcon.Visibility = ViewStates.Gone;
            }

            _itemText.Text = dataSource.Title;
        }

        private void ItemView_OnClick(object sender, EventArgs e)
        {
            // Passes the displayed label, which BindViewHolder set to the item's title.
            _itemClickedCommand?.Execute(_itemText.Text);
        }
    }
}
