/*
 * Inflates the weekly insights tab, fills its fixed header texts, and binds the score, breakdown,
 * link and group views to properties of the view model. The insights card works differently:
 * changes to its element view model run a callback that configures the large action view held in a
 * field. ViewModel.SetUp is called only after every binding and the callback are registered, so
 * changes it raises find them already in place. Colours for the card come from resources through
 * the fragment's Context, so the view must be attached when the callback runs.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Detail;
using System;

namespace SolsaVia.Droid.Views.MyDrive.Detail
{
    public class MyDriveInsightsTabView : BaseFragment<MyDriveInsightsTabViewModel>
    {
        /// <summary>
        /// Kept as a field because SetUpLargeActionView runs later, from a binding callback, and
        /// has no other way to reach the view.
        /// </summary>
        private ElementLargeActionView _insightsLargeAction;
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded because this fragment builds and returns its own
            // layout.
            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflated with attachToRoot false because the fragment framework attaches the
            // returned view to the container itself.
            View view = inflater.Inflate(Resource.Layout.my_drive_insights_tab, container, false);
            TextView label = view.FindViewById<TextView>(Resource.Id.my_drive_dashboard_tab_label_text_view);
            label.Text = MyDriveDashboardStrings.WeeklyInsightsHeader;

            ImageView icon = view.FindViewById<ImageView>(Resource.Id.my_drive_dashboard_tab_icon_image_view);
            // The icon comes from the view model, while the header label above uses a fixed
            // string.
            icon.LoadImageData(ViewModel.TabIcon, Context);

            TextView tabDescription = view.FindViewById<TextView>(Resource.Id.my_drive_dashboard_tab_description_text_view);
            tabDescription.Text = ViewModel.TabDescriptionText;

            TextView subheader = view.FindViewById<TextView>(Resource.Id.my_drive_insights_subheader_text_view);
            subheader.Text = MyDriveStrings.TailoredInsightsTitle;

            TextView subheaderDescription = view.FindViewById<TextView>(Resource.Id.my_drive_insights_subheader_description_text_view);
            subheaderDescription.Text = MyDriveStrings.TailoredInsightsDescription;

            MyDriveInsightsOverallView overall = view.FindViewById<MyDriveInsightsOverallView>(Resource.Id.my_drive_insights_overall_view);
            MyDriveInsightsDetailScoreView detailScore = view.FindViewById<MyDriveInsightsDetailScoreView>(Resource.Id.my_drive_insights_overall_detail_score_view);
            SummaryBreakdownView distanceBreakdown = view.FindViewById<SummaryBreakdownView>(Resource.Id.summary_breakdown_distance);
            SummaryBreakdownView durationBreakdown = view.FindViewById<SummaryBreakdownView>(Resource.Id.summary_breakdown_duration);
            SummaryBreakdownView tripCountBreakdown = view.FindViewById<SummaryBreakdownView>(Resource.Id.summary_breakdown_trip_count);
            ElementLinksView calculationLink = view.FindViewById<ElementLinksView>(Resource.Id.my_drive_score_cal_text_view);
            Group noScoreGroup = view.FindViewById<Group>(Resource.Id.my_drive_insights_no_score_group);
            Group populatedGroup = view.FindViewById<Group>(Resource.Id.my_drive_insights_populated_group);
            Group insightsCardGroup = view.FindViewById<Group>(Resource.Id.my_drive_insights_card_group);
            _insightsLargeAction = view.FindViewById<ElementLargeActionView>(Resource.Id.my_drive_large_action);

            // Each binding from here on ties one child view to one display-data property, so the
            // view model updates these views only through these properties.
            this.BindingBuilder
                .Using<MyDriveInsightsOverallView, MyDriveInsightsTabViewModel>()
                .Bind(overall)
                .To(ViewModel, vm => vm.OverallScoreDisplayData)
                .Apply();

            this.BindingBuilder
                .Using<MyDriveInsightsDetailScoreView, MyDriveInsightsTabViewModel>()
                .Bind(detailScore)
                .To(ViewModel, vm => vm.DetailScoreDisplayData)
                .Apply();

            this.BindingBuilder
                .Using<SummaryBreakdownView, MyDriveInsightsTabViewModel>()
                .Bind(distanceBreakdown)
                .To(ViewModel, vm => vm.DistanceBreakdownDisplayData)
                .Apply();
            
            this.BindingBuilder
                .Using<SummaryBreakdownView, MyDriveInsightsTabViewModel>()
                .Bind(durationBreakdown)
                .To(ViewModel, vm => vm.DurationBreakdownDisplayData)
                .Apply();

            this.BindingBuilder
                .Using<SummaryBreakdownView, MyDriveInsightsTabViewModel>()
                .Bind(tripCountBreakdown)
                .To(ViewModel, vm => vm.TripCountBreakdownDisplayData)
                .Apply();

            this.BindingBuilder
                .Using<ElementLinksView, MyDriveInsightsTabViewModel>()
                .Bind(calculationLink)
                .To(ViewModel, vm => vm.ScoreCalculationElementViewModel)
                .Apply();

            // The no-score group binds to IsEmpty directly while the populated group binds to it
            // inverted, so the two groups always show opposite visibility; change one binding and
            // the other must change with it.
            this.BindingBuilder
                .Using<Group, MyDriveInsightsTabViewModel>()
                .Bind(noScoreGroup)
                .To(ViewModel, vm => vm.IsEmpty)
                .Apply();

            this.BindingBuilder
                .Using<Group, MyDriveInsightsTabViewModel>()
                .Bind(populatedGroup)
                .To(ViewModel, vm => vm.IsEmpty)
                .Invert()
                .Apply();

            // The card group follows ShowInsightsCard on its own, separate from the IsEmpty pair
            // above.
            this.BindingBuilder
                .Using<Group, MyDriveInsightsTabViewModel>()
                .Bind(insightsCardGroup)
                .To(ViewModel, vm => vm.ShowInsightsCard)
                .Apply();

            // The card view is configured by a callback rather than a direct binding, because it
            // needs several setup calls. This depends on _insightsLargeAction having been found
            // earlier in this method; moving that lookup below this registration could leave the
            // field null when the callback first runs.
            Binder.BindPropertyToAction(
                new PropertyToActionBindingDescription<MyDriveInsightsTabViewModel, ElementLargeActionViewModel>
                {
                    Action = SetUpLargeActionView,
                    SourceObject = ViewModel,
                    SourcePropertyExpression = vm => vm.InsightsCardElementViewModel
                });

            // Called last, after every binding exists, so values set during setup reach the views.
            ViewModel.SetUp();

            return view;
        }

        private void SetUpLargeActionView(ElementLargeActionViewModel data)
        {
            // A null element view model leaves the card as it was, with no reset.
            if (data == null) return;
            // The card's colours and line limit are set after SetUp, so whatever SetUp applies for
            // them is replaced by the values below.
            _insightsLargeAction.SetUp(data);
            _insightsLargeAction.SetCardBackgroundColor(ParseColor(Resource.Color.shade02));
            _insightsLargeAction.SetChevronColor(ParseColor(Resource.Color.black_01));
            _insightsLargeAction.SetDescriptionMaxLines(2);
        }

        /// <summary>
        /// ContextCompat.GetColor returns a packed ARGB int, and the Color constructor wraps it;
        /// this needs a non-null Context.
        /// </summary>
        private Color ParseColor(int colourResource)
        {
            return new Color(ContextCompat.GetColor(Context, colourResource));
        }
    }
}
