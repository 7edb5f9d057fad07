/*
 * Replace-vehicle assumptions step: it shows the policy assumptions text, a confirmation check
 * view and a get-quote button bound to the view model's GetQuoteCommand. The button's enabled
 * state is copied from GetQuoteEnabled once in OnCreate and then kept in step through
 * PropertyChanged. That handler and the check view's click handler are attached in OnStart and
 * removed in OnStop, so they run only while the activity is started.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Application.Support.MvxClasses.BindingContext;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using MvvmCross.ViewModels;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class AssumptionsView : BaseSolsaViaView<AssumptionsViewModel>
    {
        /// <summary>
        /// Kept as fields because the click and property-change handlers use them after OnCreate
        /// returns.
        /// </summary>
        private CheckedTextView _checkViewConfirmAssumptions;
        private Button _buttonGetQuote;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.AssumptionsView);

            FindViewById<TextView>(Resource.Id.textViewPolicyAssumptions)
                .SetTextAndFont(ReplaceVehicleStrings.PolicyAssumptions, Bellalin.Mobile.Presentation.Models.FontStyle.Paragraph);
            _checkViewConfirmAssumptions = FindViewById<CheckedTextView>(Resource.Id.checkViewConfirmAssumptions);
            _checkViewConfirmAssumptions
                .SetTextAndFont(ReplaceVehicleStrings.ConfirmAssumptions, Bellalin.Mobile.Presentation.Models.FontStyle.DetailParagraphEmphasised);

            var toolbar = FindViewById<RelativeLayout>(Resource.Id.toolbar);
            toolbar.FindViewById<TextView>(Resource.Id.titleTextView).Text = ViewTitleStrings.ReplaceVehicleAssumptionsTitle;

            _buttonGetQuote = FindViewById<Button>(Resource.Id.buttonGetQuote);
            _buttonGetQuote
                .SetTextAndFont(ReplaceVehicleStrings.GetQuote, Bellalin.Mobile.Presentation.Models.FontStyle.Subtitle);

            BindingBuilder.Using<Button, AssumptionsViewModel>()
                .Bind(_buttonGetQuote)
                    .To(ViewModel, x => x.GetQuoteCommand).Apply();

            // Initial sync of the enabled state. Later changes reach the button only through
            // ViewModel_PropertyChanged, and only while the activity is started.
            _buttonGetQuote.Enabled = ViewModel.GetQuoteEnabled;

            Progress = ViewModel.JourneyProgress;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Attaching here and detaching in OnStop keeps exactly one subscription across stop
            // and start cycles.
            _checkViewConfirmAssumptions.Click += ConfirmAssumptionsCheckView_Click;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        protected override void OnStop()
        {
            _checkViewConfirmAssumptions.Click -= ConfirmAssumptionsCheckView_Click;
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;

            base.OnStop();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every other property change is ignored; GetQuoteEnabled is the only one this screen
            // reacts to.
            if (e.PropertyName == nameof(ViewModel.GetQuoteEnabled))
            {
                _buttonGetQuote.Enabled = ViewModel.GetQuoteEnabled;
            }
        }

        private void ConfirmAssumptionsCheckView_Click(object sender, EventArgs e)
        {
            // A tap always checks the box and never unchecks it, and the command always receives
            // true, so confirmation cannot be withdrawn from this view.
            _checkViewConfirmAssumptions.Checked = true;
            ViewModel.ConfirmAssumptionsCommand.Execute(true);
        }
    }
}
