/*
 * Shows the header of a detail screen, built in code: an image, a bold title, and a horizontal
 * status row holding a status image and text. SetUp fills these from a DetailsHeaderViewModel.
 * ShowImage looks up each image by drawable name and hides the image view when no drawable is
 * found.
 */
using Android.Content;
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
        private readonly ImageView _image;
        private readonly TextView _title;
        private readonly LinearLayout _status;
        private readonly ImageView _statusImage;
        private readonly TextView _statusText;

        public DetailsCollapsingHeaderView(Context context) : this(context, null)
        {
        }

        public DetailsCollapsingHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
            _image = new ImageView(context);
            _title = new TextView(context);
            // The status image and text sit in their own row, so one Visibility change hides both.
            _status = new LinearLayout(context) { Orientation = Orientation.Horizontal };
            _statusImage = new ImageView(context);
            _statusText = new TextView(context);
            _status.AddView(_statusImage);
            _status.AddView(_statusText);
            AddView(_image);
            AddView(_title);
            AddView(_status);
        }

        public DetailsHeaderViewModel ViewModel { get; private set; }

        public void SetUp(DetailsHeaderViewModel viewModel)
        {
            ViewModel = viewModel;

            if (viewModel == null)
            {
                Visibility = ViewStates.Gone;
                return;
            }

            // Set explicitly because an earlier SetUp(null) may have left the header Gone.
            Visibility = ViewStates.Visible;
            _title.SetTextAndFont(viewModel.Title, FontStyle.Bold);
            ShowImage(_image, viewModel.ImageName);

            // The status row is shown only for non-empty text, but the text, selected state and
            // image below are filled either way.
            var hasStatus = !string.IsNullOrEmpty(viewModel.StatusText);
            _status.Visibility = hasStatus ? ViewStates.Visible : ViewStates.Gone;
            _statusText.Text = viewModel.StatusText;
            // Selected is true only for Positive severity, so the text view's selected state marks
            // a positive status.
            _statusText.Selected = viewModel.StatusSeverity == Bellalin.Mobile.ViewModels.Support.Products.Details.Status.StatusSeverity.Positive;
            ShowImage(_statusImage, viewModel.StatusImage);
        }

        private void ShowImage(ImageView imageView, string name)
        {
            var id = Resources.GetDrawableIdByName(Context, name);
            // An id of 0 is not a valid Android resource, so in that case the image view is hidden
            // rather than left showing an earlier image.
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
    }
}
