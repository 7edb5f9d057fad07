/*
 * Generic activity reusable by any view model derived from BaseCriteriaNotMetViewModel. It
 * inflates one shared layout, shows the view model's Title and Detail with their own font styles,
 * gives the two buttons fixed texts, and binds them to CallUsCommand and PolicyOverviewCommand.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Collections;
using Bellalin.Mobile.Application.Support.MvxClasses.BindingContext;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Google.Android.Material.Button;
using MvvmCross.ViewModels;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class BaseCriteriaNotMetView<TViewModel> : BaseSolsaViaView<TViewModel>
    where TViewModel : BaseCriteriaNotMetViewModel
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.CriteriaNotMetView);

            var titleTextView  = FindViewById<TextView>(Resource.Id.titleText);
            var detailTextView = FindViewById<TextView>(Resource.Id.detailText);
            var callUsButton   = FindViewById<MaterialButton> (Resource.Id.callUsButton);
            var overviewButton = FindViewById<MaterialButton> (Resource.Id.policyOverview);

            // The button texts are the same for every subclass; only the title and detail vary
            // with the view model.
            callUsButton.Text   = CommonStrings.CallUs;
            overviewButton.Text = ReplaceVehicleStrings.NotRegisteredKeeperAndOwnerMotorPolicyButtonText;

            titleTextView .SetTextAndFont(ViewModel.Title, Bellalin.Mobile.Presentation.Models.FontStyle.Subtitle);
            detailTextView.SetTextAndFont(ViewModel.Detail, Bellalin.Mobile.Presentation.Models.FontStyle.DetailParagraphEmphasised);

            // The binding is typed against the base view model rather than TViewModel, so only
            // commands declared on BaseCriteriaNotMetViewModel can be bound here.
            BindingBuilder.Using<Button, BaseCriteriaNotMetViewModel>()
                .Bind(callUsButton)
                    .To(ViewModel, x => x.CallUsCommand).Apply();

            BindingBuilder.Using<Button, BaseCriteriaNotMetViewModel>()
                .Bind(overviewButton)
                    .To(ViewModel, x => x.PolicyOverviewCommand).Apply();
        }
    }
}
