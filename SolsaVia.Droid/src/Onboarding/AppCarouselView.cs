/*
 * Runs the app's onboarding carousel on top of the shared CarouselView base. The overrides feed
 * the base its layout, toolbar, pages, skip button state and current index, each read from or
 * written to the view model. AssignControls looks up the widgets by id, OnCreate binds the onward
 * and skip buttons to the view model, and OnStart runs setup. NoHistory keeps the activity out of
 * the back stack once the user leaves it.
 */
using Android.App;
using Android.Content.PM;
using Bellalin.Mobile.Views.Droid.Mvx.Carousel;
using SolsaVia.Core.ViewModels.Onboarding;
using SolsaVia.Droid.Views.Styling;

namespace SolsaVia.Droid.Views.Onboarding
{
    [Activity(NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class AppCarouselView:CarouselView<AppOnboardingCarouselViewModel>
    {
        /// <summary>
        /// The toolbar is styled with the logo style.
        /// </summary>
        public override Bellalin.Mobile.Presentation.Droid.Style.ToolbarStyle ToolbarStyle => ToolbarStyles.Logo;

        /// <summary>
        /// Returns the toolbar found in AssignControls, so it is null until the controls are
        /// assigned.
        /// </summary>
        public override Bellalin.Mobile.Presentation.Droid.Toolbar.Toolbar Toolbar => Controls.Toolbar;

        protected override int LayoutId => Resource.Layout.View_Onboarding_Carousel;

        protected override string SkipButtonText => ViewModel.SkipButtonText;

        protected override System.Collections.Generic.IList<Bellalin.Mobile.Presentation.Carousel.CarouselItem> CarouselItems => ViewModel.CarouselItems;

        /// <summary>
        /// The setter writes back to the view model, so the page position is held there rather than
        /// in the activity.
        /// </summary>
        protected override int CarouselIndex { get => ViewModel.CarouselIndex; set => ViewModel.CarouselIndex = value; }

        protected override bool DisplayToolbar => ViewModel.DisplayToolbar;

        protected override bool SkipButtonVisible => ViewModel.SkipButtonVisible;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // Binding runs after base.OnCreate and reads Controls, so the buttons must already be
            // assigned by then.
            BindingBuilder.Using<Android.Widget.Button, AppOnboardingCarouselViewModel>().Bind(Controls.ButtonOnward).To(ViewModel, x => x.OnwardButtonText).Apply();
            // The onward button gets two bindings: its text above and its click command here.
            BindingBuilder.Using<Android.Widget.Button, AppOnboardingCarouselViewModel>().Bind(Controls.ButtonOnward).To(ViewModel, x => x.OnwardCommand).Apply();
            BindingBuilder.Using<Android.Widget.Button, AppOnboardingCarouselViewModel>().Bind(Controls.ButtonSkip).To(ViewModel, x => x.SkipCommand).Apply();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Placed in OnStart, so setup runs each time the activity becomes visible, not only
            // when it is created.
            ViewModel.SetUp();
        }

        /// <summary>
        /// Fills the shared controls model with widgets from the carousel layout by id.
        /// </summary>
        protected override void AssignControls(CarouselViewControls controlsModel)
        {
            controlsModel.ButtonOnward = FindViewById<Android.Widget.Button>(Resource.Id.BtnOnward);
            controlsModel.ButtonSkip = FindViewById<Android.Widget.Button>(Resource.Id.BtnSkip);
            controlsModel.PageIndicator = FindViewById<Bellalin.Mobile.Presentation.Droid.PageIndicator.CirclePageIndicator>(Resource.Id.PageIndicator);
            controlsModel.ViewPager = FindViewById<AndroidX.ViewPager.Widget.ViewPager>(Resource.Id.viewPager);
            controlsModel.Toolbar = FindViewById<Bellalin.Mobile.Presentation.Droid.Toolbar.Toolbar>(Resource.Id.Toolbar);
            // Describes each page: the layout to inflate and the ids of its image, header and body
            // views.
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
