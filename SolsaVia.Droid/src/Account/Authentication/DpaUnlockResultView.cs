/*
 * Overlay dialog that shows a result from its view model: title, message, an optional icon, a
 * primary button and a cancel button. OnCreateView inflates the custom alert layout with binding
 * support and copies each value into its control directly from view model properties. The cancel
 * button is shown and wired only when the view model asks for a secondary button. OnStart then
 * resizes the dialog window so it spans the full width.
 */
using Android.Content.PM;
using Android.OS;
using Android.App;
using SolsaVia.Core.ViewModels.Account.Authentication;
using Bellalin.Mobile.Views.Droid.Mvx.Overlay;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.Widget;
using Google.Android.Material.Button;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Presentation.Droid.Extensions;

namespace SolsaVia.Droid.Views.Account.Authentication
{
    public class DpaUnlockResultView : BaseOverlayView<DpaUnlockResultViewModel>
    {
        /// <summary>
        /// See https://docs.microsoft.com/en-gb/xamarin/android/platform/fragments for full lifecycle details.
        /// NB Not called until application has a window.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded; this method returns its own inflated view instead.
            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflated with a null root, so the layout is not attached to the container at this
            // point.
            var view = this.BindingInflate(Resource.Layout.CustomAlert, null);

            var titleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
            titleTextView.Text = ViewModel.Title;

            var messageTextView = view.FindViewById<TextView>(Resource.Id.messageTextView);
            messageTextView.Text = ViewModel.Message;

            // When no drawable matches the icon name, the image view is left as the layout defines
            // it.
            if (Resources.TryGetDrawableByName(Context, ViewModel.Icon, out Android.Graphics.Drawables.Drawable drawable))
            {
                var imageView = view.FindViewById<ImageView>(Resource.Id.imageView);
                imageView.SetImageDrawable(drawable);
            }

            MaterialButton primaryButton = (MaterialButton)view.FindViewById(Resource.Id.btnPrimaryAction);
            primaryButton.Text = ViewModel.PrimaryButtonText;
            // Removing before adding keeps at most one subscription of this handler on the button,
            // even if this code runs for it more than once.
            primaryButton.Click -= ButtonPrimaryAction_Click;
            primaryButton.Click += ButtonPrimaryAction_Click;

            MaterialButton cancelButton = (MaterialButton)view.FindViewById(Resource.Id.btnCancel);

            // The cancel handler is attached only in this branch, so a hidden cancel button never
            // has it subscribed from here.
            if (ViewModel.ShowSecondaryButton)
            {
                cancelButton.Visibility = ViewStates.Visible;
                cancelButton.Text = ViewModel.SecondaryButtonText;
                cancelButton.Click -= ButtonCancelAction_Click;
                cancelButton.Click += ButtonCancelAction_Click;
            }
            else
            {
                // Gone rather than Invisible, so the hidden button takes no space and the primary
                // action stands alone.
                cancelButton.Visibility = ViewStates.Gone;
            }


            return view;
        }

        /// <summary>
        /// Called precisely before the view is shown on screen. 
        /// See https://docs.microsoft.com/en-gb/xamarin/android/platform/fragments for full lifecycle details.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            // Width matches the parent and height wraps the content; the null-conditional skips
            // the call when the fragment has no dialog.
            Dialog?.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }
    }
}
