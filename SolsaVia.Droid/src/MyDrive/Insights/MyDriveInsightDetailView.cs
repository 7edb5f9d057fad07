/*
 * An activity that pages through driving insights in a carousel with previous and next buttons and
 * a dot indicator. OnCreate subscribes to the view model's property changes, inflates the layout,
 * sets up the toolbar, and binds the carousel items, the pager's current page and the two buttons
 * to the view model. When the items change, UpdateCarouselItems rebuilds the pager adapter and
 * reconnects the indicator. When CurrentPage changes, the buttons are hidden on the first and last
 * page. OnDestroy removes the subscription added in OnCreate.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.ViewPager2.Widget;
using Bellalin.Mobile.Presentation.Carousel;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.PageIndicator;
using SolsaVia.Core.ViewModels.MyDrive.Insights;
using System.Collections.Generic;
using System.ComponentModel;

namespace SolsaVia.Droid.Views.MyDrive.Insights
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/Theme.Primary.Light")]
    public class MyDriveInsightDetailView : BaseSolsaViaView<MyDriveInsightDetailViewModel>
    {
        private ElementActionView _buttonMyDriveInsightPrevious;
        private ElementActionView _buttonMyDriveInsightNext;
        private ViewPager2 _viewPager;
        private CirclePageIndicator _pageIndicator;

        /// <summary>
        /// Back steps one page back through the carousel and leaves the activity only from the
        /// first page; for example, on page 2 a press moves to page 1.
        /// </summary>
        public override void OnBackPressed()
        {
            if (_viewPager.CurrentItem == 0)
            {
                base.OnBackPressed();
            }
            else
            {
                _viewPager.CurrentItem--;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Removing the handler stops the view model's event from holding a reference to this
            // destroyed activity.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            SetContentView(Resource.Layout.my_drive_insight_detail_view);

            _viewPager = FindViewById<ViewPager2>(Resource.Id.my_drive_insight_pager);
            _pageIndicator = FindViewById<CirclePageIndicator>(Resource.Id.my_drive_insights_page_indicator);
            _buttonMyDriveInsightPrevious = FindViewById<ElementActionView>(Resource.Id.button_my_drive_insight_previous);
            _buttonMyDriveInsightNext = FindViewById<ElementActionView>(Resource.Id.button_my_drive_insight_next);

            var toolbar = (FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar));
            SetSupportActionBar(toolbar);

            // If there is no support action bar, the up button and the title are simply left
            // unset.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(enabled: true);
                SupportActionBar.Title = ViewModel.PageTitle;
            }

            // Each new CarouselItems list replaces the whole adapter through UpdateCarouselItems
            // rather than updating the current one.
            Binder.BindPropertyToAction<MyDriveInsightDetailViewModel, IList<CarouselItem>>()
                .SourceObject(ViewModel)
                .SourcePropertyExpression(vm => vm.CarouselItems)
                .Action(UpdateCarouselItems)
                .Apply();

            BindingBuilder.Using<ViewPager2, MyDriveInsightDetailViewModel>()
                .Bind(_viewPager)
                .To(ViewModel, vm => vm.CurrentPage)
                .Apply();

            BindingBuilder.Using<ElementActionView, MyDriveInsightDetailViewModel>()
                .Bind(_buttonMyDriveInsightNext)
                .To(ViewModel, vm => vm.NextButton)
                .Apply();

            BindingBuilder.Using<ElementActionView, MyDriveInsightDetailViewModel>()
                .Bind(_buttonMyDriveInsightPrevious)
                .To(ViewModel, vm => vm.PreviousButton)
                .Apply();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CurrentPage changes matter here; other property names are ignored.
            if (e.PropertyName == nameof(ViewModel.CurrentPage))
            {
                // Invisible rather than Gone hides a button but keeps its space, so the layout
                // does not shift as pages change.
                _buttonMyDriveInsightPrevious.Visibility = ViewModel.IsFirstPage ? Android.Views.ViewStates.Invisible : Android.Views.ViewStates.Visible;
                _buttonMyDriveInsightNext.Visibility = ViewModel.IsLastPage ? Android.Views.ViewStates.Invisible : Android.Views.ViewStates.Visible;
            }
        }

        private void UpdateCarouselItems(IList<CarouselItem> carouselItems)
        {
            _viewPager.Adapter = new MyDriveInsightDetailPageAdapter(this, carouselItems);
            // The indicator reports page picks back to the view model through SetCurrentPage, so
            // the view model stays in step when the user moves by tapping the indicator.
            _pageIndicator.Initialize(_viewPager, i => ViewModel.SetCurrentPage(i));
        }
    }
}
