/*
 * Runs the security feature onboarding carousel on the shared CarouselView base, with the skip
 * button reused as a backward button. The overrides give the base its layout, pages, toolbar
 * visibility and an index that lives in the view model. AssignControls finds the widgets by id and
 * OnCreate binds both buttons' text and commands to the view model.
 */
using Android.App;
using Android.Content.PM;
using Bellalin.Mobile.Views.Droid.Mvx.Carousel;
using System.Collections.Generic;
using SolsaVia.Core.ViewModels.Onboarding;
using Bellalin.Mobile.Presentation.Carousel;

namespace SolsaVia.Droid.Views.Onboarding
{
    [Activity(NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class SecurityFeatureOnboardingView : CarouselView<SecurityFeatureOnboardingViewModel>
    {
        protected override bool DisplayToolbar => ViewModel.DisplayToolbar;

        /// <summary>
        /// The skip slot shows the backward text rather than a skip label.
        /// </summary>
        protected override string SkipButtonText => ViewModel.BackwardButtonText;

        /// <summary>
        /// Hidden on the first page, so there is no backward step from index zero.
        /// </summary>
        protected override bool SkipButtonVisible => !ViewModel.IsFirstIndex;

        protected override int LayoutId => Resource.Layout.View_Onboarding_Carousel;

        /// <summary>
        /// The setter stores the page position in the view model, which also uses it for
        /// IsFirstIndex.
        /// </summary>
        protected override int CarouselIndex { get => ViewModel.CarouselIndex; set => ViewModel.CarouselIndex = value; }

        protected override IList<CarouselItem> CarouselItems => ViewModel.CarouselItems;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // Runs after base.OnCreate and relies on Controls already holding the buttons.
            BindingBuilder.Using<Android.Widget.Button,SecurityFeatureOnboardingViewModel>().Bind(Controls.ButtonOnward).To(ViewModel, vm => vm.OnwardButtonText).Apply();
            BindingBuilder.Using<Android.Widget.Button, SecurityFeatureOnboardingViewModel>().Bind(Controls.ButtonOnward).To(ViewModel, vm => vm.OnwardCommand).Apply();

            // Binds the skip button's text as well as the SkipButtonText override, so changes to
            // BackwardButtonText reach the button.
            BindingBuilder.Using<Android.Widget.Button, SecurityFeatureOnboardingViewModel>().Bind(Controls.ButtonSkip).To(ViewModel, vm => vm.BackwardButtonText).Apply();
            // Pressing the skip button runs the backward command, not a skip.
            BindingBuilder.Using<Android.Widget.Button, SecurityFeatureOnboardingViewModel>().Bind(Controls.ButtonSkip).To(ViewModel, vm => vm.BackwardCommand).Apply();
        }

        /// <summary>
        /// Looks up the carousel widgets by id and records the per-page layout and its image,
        /// header and body ids.
        /// </summary>
        protected override void AssignControls(CarouselViewControls controlsModel)
        {
            controlsModel.ButtonOnward = FindViewById<Android.Widget.Button>(Resource.Id.BtnOnward);
            controlsModel.ButtonSkip = FindViewById<Android.Widget.Button>(Resource.Id.BtnSkip);
            controlsModel.PageIndicator = FindViewById<Bellalin.Mobile.Presentation.Droid.PageIndicator.CirclePageIndicator>(Resource.Id.PageIndicator);
            controlsModel.ViewPager = FindViewById<AndroidX.ViewPager.Widget.ViewPager>(Resource.Id.viewPager);
            controlsModel.Toolbar = FindViewById<Bellalin.Mobile.Presentation.Droid.Toolbar.Toolbar>(Resource.Id.Toolbar);
            controlsModel.ItemViewControls = new CarouselItemViewControlsModel
            {
                LayoutId = Resource.Layout.Partial_Onboarding_Carousel,
                ImageViewId = Resource.Id.ImgCarLg,
                HeaderTextViewId = Resource.Id.Title,
                BodyTextViewId = Resource.Id.Body
            };
        }
    }
}
