/*
 * Shows a modal loading dialog with one bold message line. Text can be set before or after the
 * dialog exists. The setter stores the value and updates the label once it has been inflated, and
 * OnCreateDialog applies the stored value when it builds the view.
 */
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;

namespace SolsaVia.Droid.Views.Fragments
{
    public class LoadingDialogFragment : DialogFragment
    {
        private string _messageText;
        private TextView _messageTextView;

        public string Text
        {
            get => _messageText;
            set
            {
                _messageText = value;
                if (_messageTextView != null)
                {
                    _messageTextView.Text = _messageText;
                }
            }
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var view = Activity.LayoutInflater.Inflate(Resource.Layout.view_loading, null);
            _messageTextView = view.FindViewById<TextView>(Resource.Id.fastprogress_message);
            _messageTextView.SetFont(FontStyle.Bold);
            _messageTextView.Text = _messageText;

            var dialog = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity)
                .SetView(view)
                .Create();

#pragma warning disable CS0618
            // A transparent window background and no title bar leave only the inflated view
            // visible.
            dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
#pragma warning restore CS0618
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            // Back presses and outside taps cannot dismiss the dialog, so whoever shows it must
            // also dismiss it.
            Cancelable = false;
            return dialog;
        }

        public override void OnResume()
        {
            base.OnResume();

            int width = Resources.GetDimensionPixelSize(Resource.Dimension.loading_dialog_width);
            int height = Resources.GetDimensionPixelSize(Resource.Dimension.loading_dialog_height);
            // Applied on every resume, this fixes the window to the width and height given by the
            // dimension resources.
            Dialog.Window.SetLayout(width, height);
        }
    }
}
