/*
 * Overlay introducing MyDrive. OnCreateView inflates the overlay layout and loads the hero image
 * from the view model. It labels the learn-more and not-now buttons, the title and the description
 * from string resources, and hooks the two buttons' Click events to the primary and cancel
 * handlers. OnDestroyView unhooks the not-now handler before the base teardown.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using Google.Android.Material.Card;
using Google.Android.Material.Button;
using SolsaVia.Core.ViewModels.MyDrive;
using MvvmCross;
using MvvmCross.Navigation;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Views.Droid.Mvx.Overlay;

namespace SolsaVia.Droid.Views.MyDrive
{
    public class MyDriveIntroductionOverlayView : BaseOverlayView<MyDriveIntroductionOverlayViewModel>
    {
        /// <summary>
        /// Kept as fields so OnDestroyView can reach the buttons after OnCreateView has returned.
        /// </summary>
        MaterialButton _buttonLearnMore;
        MaterialButton _buttonNotNow;
        ImageView _headerImage;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view returned by the base call is not used; the layout inflated below is what
            // the overlay shows.
            base.OnCreateView(inflater, container, savedInstanceState);

            // Passing false means the container only supplies layout parameters, and the framework
            // attaches the returned view.
            var view = inflater.Inflate(Resource.Layout.overlay_my_drive_introduction, container, false);

            _headerImage = view.FindViewById<ImageView>(Resource.Id.view_my_drive_hero_image);
            // Reads HeaderImage, so the view model must already exist when the view is created.
            _headerImage.LoadImageData(ViewModel.HeaderImage, Context);

            _buttonLearnMore = view.FindViewById<MaterialButton>(Resource.Id.view_my_drive_introduction_button_learn_more);
            _buttonLearnMore.Text = CommonStrings.LearnMore;
            _buttonLearnMore.Click += ButtonPrimaryAction_Click;

            _buttonNotNow = view.FindViewById<MaterialButton>(Resource.Id.view_my_drive_introduction_button_not_now);
            _buttonNotNow.Text = CommonStrings.NotNow;
            _buttonNotNow.Click += ButtonCancelAction_Click;

            view.FindViewById<TextView>(Resource.Id.label_title).Text = MyDriveStrings.IntroductionOverlayTitle;
            view.FindViewById<TextView>(Resource.Id.label_description).Text = MyDriveStrings.IntroductionOverlayDescription;

            return view;
        }
        public override void OnDestroyView()
        {
            _buttonNotNow.Click -= ButtonCancelAction_Click;

            base.OnDestroyView();
        }
    }
}
