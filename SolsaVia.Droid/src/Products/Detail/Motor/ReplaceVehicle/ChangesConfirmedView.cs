/*
 * Confirmation step of the replace-vehicle journey. It shows a fixed thank-you heading, a
 * view-model text about when the changes take place, a fixed cover note and a finish button, and
 * sets the journey progress. The finish button's click handler is attached in OnStart and detached
 * in OnStop, and it runs FinishCommand with a null parameter.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChangesConfirmedView : BaseSolsaViaView<ChangesConfirmedViewModel>
    {
        /// <summary>
        /// Kept as a field so OnStart and OnStop can attach and detach the same handler.
        /// </summary>
        private Button _buttonFinish;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ChangesConfirmedView);

            var toolbar = FindViewById<RelativeLayout>(Resource.Id.toolbar);
            toolbar.FindViewById<TextView>(Resource.Id.titleTextView).Text = ViewTitleStrings.ChangesConfirmedTitle;

            var thanksTextView = FindViewById<TextView>(Resource.Id.textViewThanks);
            var changesWillTakePlaceTextView = FindViewById<TextView>(Resource.Id.textViewChangesWillTakePlace);
            var coveredUntilTextView = FindViewById<TextView>(Resource.Id.textViewCoveredUntil);
            _buttonFinish = FindViewById<Button>(Resource.Id.buttonFinish);

            thanksTextView.SetTextAndFont(
                ReplaceVehicleStrings.ThanksForUpdatingPolicy,
                Bellalin.Mobile.Presentation.Models.FontStyle.Heading4);

            // This paragraph is the only text supplied by the view model; every other text here is
            // a string resource.
            changesWillTakePlaceTextView
                .SetTextAndFont(ViewModel.ChangesWillTakePlaceText, Bellalin.Mobile.Presentation.Models.FontStyle.Paragraph);

            coveredUntilTextView.SetTextAndFont(
                ReplaceVehicleStrings.CoveredUntilYouTakeOwnershipOfNewCar,
                Bellalin.Mobile.Presentation.Models.FontStyle.Paragraph);

            _buttonFinish.SetTextAndFont(
                ReplaceVehicleStrings.Finish,
                Bellalin.Mobile.Presentation.Models.FontStyle.Subtitle);

            Progress = ViewModel.JourneyProgress;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Pairing this with the removal in OnStop leaves one subscription while started and
            // none while stopped.
            _buttonFinish.Click += ButtonFinish_Click;
        }

        protected override void OnStop()
        {
            _buttonFinish.Click -= ButtonFinish_Click;

            base.OnStop();
        }

        private void ButtonFinish_Click(object sender, EventArgs e)
        {
            ViewModel.FinishCommand.Execute(null);
        }
    }
}
