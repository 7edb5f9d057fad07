using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Details.ViewModels.Header;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;

namespace Bellalin.Mobile.Presentation.Droid.Details.Header
{
    /// <summary>
    /// The header of a product detail screen: the product image and title, and the policy status
    /// (its image and text) when there is one. A null header view model hides it.
    /// </summary>
    public class DetailsCollapsingHeaderView : LinearLayout
    {
        private ImageView _image;
        private TextView _title;
        private LinearLayout _status;
        private ImageView _statusImage;
        private TextView _statusText;

        public DetailsCollapsingHeaderView(Context context) : base(context)
        {
            Initialise();
        }

        public DetailsCollapsingHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialise();
        }

        public DetailsCollapsingHeaderView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DetailsHeaderViewModel ViewModel { get; private set; }

        public TextView TitleView => _title;

        public TextView StatusTextView => _statusText;

        public ImageView ImageView => _image;

        public void SetUp(DetailsHeaderViewModel viewModel)
        {
            Initialise();
            ViewModel = viewModel;

            if (viewModel == null)
            {
                Visibility = ViewStates.Gone;
                return;
            }

            Visibility = ViewStates.Visible;
            _title.SetTextAndFont(viewModel.Title, FontStyle.Bold);
            ShowImage(_image, viewModel.ImageName);

            var hasStatus = !string.IsNullOrEmpty(viewModel.StatusText);
            _status.Visibility = hasStatus ? ViewStates.Visible : ViewStates.Gone;
            _statusText.Text = viewModel.StatusText;
            _statusText.Selected = viewModel.StatusSeverity == Bellalin.Mobile.ViewModels.Support.Products.Details.Status.StatusSeverity.Positive;
            ShowImage(_statusImage, viewModel.StatusImage);
        }

        private void ShowImage(ImageView imageView, string name)
        {
            var id = Resources.GetDrawableIdByName(Context, name);
            if (id != 0)
            {
                imageView.SetImageResource(id);
                imageView.Visibility = ViewStates.Visible;
            }
            else
            {
                imageView.Visibility = ViewStates.Gone;
            }
        }

        private void Initialise()
        {
            if (_title != null)
            {
                return;
            }

            Orientation = Orientation.Vertical;
            _image = new ImageView(Context);
            _title = new TextView(Context);
            _status = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
            _statusImage = new ImageView(Context);
            _statusText = new TextView(Context);
            _status.AddView(_statusImage);
            _status.AddView(_statusText);
            AddView(_image);
            AddView(_title);
            AddView(_status);
        }
    }
}
