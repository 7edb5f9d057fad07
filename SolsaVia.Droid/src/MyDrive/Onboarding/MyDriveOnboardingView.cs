/*
 * Hosts the onboarding carousel screen, wiring a ViewPager2, a circle page indicator, a next
 * button and a close button to MyDriveOnboardingViewModel. Whenever the view model's CarouselItems
 * change, UpdateCarouselItems swaps in a fresh pager adapter and re-links the indicator. The
 * indicator's page callback writes back into CurrentIndex, while a binding keeps the pager itself
 * on CurrentIndex. Back steps one page to the left until the first page, where it leaves the
 * screen as usual.
 */
using System;
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Widget;
using AndroidX.ViewPager2.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.PageIndicator;
using Bellalin.Mobile.ViewModels.Binding;
using SolsaVia.Core.ViewModels.MyDrive.Onboarding;
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Carousel;

namespace SolsaVia.Droid.Views.MyDrive.Onboarding
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class MyDriveOnboardingView : BaseSolsaViaView<MyDriveOnboardingViewModel>
    {
        ViewPager2 _viewPager;
        CirclePageIndicator _pageIndicator;

        public override void OnBackPressed()
        {
            // Back falls through to the default handling only on the first page; on page 2 it
            // moves to page 1 instead.
            if (_viewPager.CurrentItem == 0)
            {
                base.OnBackPressed();
                return;
            }

            _viewPager.CurrentItem--;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.MyDriveOnboardingView);

            _viewPager = FindViewById<ViewPager2>(Resource.Id.viewPager);
            _pageIndicator = FindViewById<CirclePageIndicator>(Resource.Id.pageIndicator);
            var elementActionView = FindViewById<ElementActionView>(Resource.Id.nextActionButton);

            var buttonClose = FindViewById<ImageButton>(Resource.Id.buttonNavigationClose);
            buttonClose.SetImageResource(Resource.Drawable.ic_close);
            buttonClose.Click += ButtonCloseClick;

            ViewModel.SetUp();

            // Bind data to UI
            Binder.BindPropertyToAction(new PropertyToActionBindingDescription<MyDriveOnboardingViewModel, IList<CarouselItem>>()
            {
                Action = UpdateCarouselItems,
                SourceObject = ViewModel,
                SourcePropertyExpression = vm => vm.CarouselItems,
            });

            BindingBuilder.Using<ViewPager2, MyDriveOnboardingViewModel>()
            .Bind(_viewPager)
            .To(ViewModel, vm => vm.CurrentIndex)
            .Apply();

            BindingBuilder.Using<ElementActionView, MyDriveOnboardingViewModel>()
            .Bind(elementActionView)
            .To(ViewModel, vm => vm.NextButton)
            .Apply();
        }

        private void UpdateCarouselItems(IList<CarouselItem> carouselItems)
        {
            // Each CarouselItems change replaces any earlier adapter with a new one, so the pager
            // rebuilds its pages from the new list.
            _viewPager.Adapter = new MyDriveOnboardingPagerAdapter(this, carouselItems);

            _pageIndicator.Initialize(_viewPager, (i) =>
            {
                ViewModel.CurrentIndex = i;
            });
        }

        private void ButtonCloseClick(object sender, EventArgs e)
        {
            // The returned task is not awaited, so the click handler returns at once.
            ViewModel.CloseAction.ExecuteAsync(null).ConfigureAwait(false);
        }
    }
}
