/*
 * Entry screen for vehicle replacement. It sets the title, header and description text, an FAQ
 * link that runs the view model's FaqCommand, and a Next button bound to NextCommand. Unlike
 * KeeperOwnerView, nothing here manages the button's enabled state or subscribes to view model
 * changes, so there are no handlers to remove when the activity is destroyed.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.EmbeddedLink;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ReplaceVehicleLandingView : BaseSolsaViaView<ReplaceVehicleLandingViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.layout_replace_vehicle_landing);

            var messageTitleText = FindViewById<TextView>(Resource.Id.messageTitleText);
            var messageText = FindViewById<TextView>(Resource.Id.messageText);
            var faqLink = FindViewById<EmbeddedLinkTextView>(Resource.Id.labelLinkFaq);
            var buttonNext = FindViewById<Button>(Resource.Id.buttonNext);

            // The title label is searched for inside the layoutTitle view rather than across the
            // whole activity.
            var titleView = (RelativeLayout) FindViewById(Resource.Id.layoutTitle);
            var titleText = titleView.FindViewById<TextView>(Resource.Id.textViewTitle);
            titleText.Text = ViewTitleStrings.ReplaceVehicleLandingTitle;

            messageTitleText.SetTextAndFont(ReplaceVehicleStrings.LandingHeader, FontStyle.MonserratBold);
            // The description uses plain Text without SetTextAndFont, so it keeps whatever font
            // the layout gives it.
            messageText.Text = ReplaceVehicleStrings.LandingDescription;
            
            faqLink.Initialize(text: ReplaceVehicleStrings.Faq, linkText: ReplaceVehicleStrings.Faq, linkCommand: ViewModel.FaqCommand);
            
            buttonNext.SetTextAndFont(CommonStrings.Next, FontStyle.MonserratBold);

            BindingBuilder.Using<Button, ReplaceVehicleLandingViewModel>()
                .Bind(buttonNext)
                .To(vm => vm.NextCommand).Apply();
        }
    } 
}
