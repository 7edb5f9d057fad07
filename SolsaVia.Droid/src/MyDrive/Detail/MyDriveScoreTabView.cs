/*
 * Fragment for the score tab of the overview: it inflates its layout, sets fixed texts from the
 * string resources plus the view model's icon and tab description, then binds the roundel, score
 * summary, three breakdown rows, calculation links and two visibility groups to view model
 * properties. SetUp on the view model is called last, after all bindings are in place.
 */
#region

using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Detail;

#endregion

namespace SolsaVia.Droid.Views.MyDrive.Detail {
    public class MyDriveScoreTabView : BaseFragment<MyDriveScoreTabViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is not used; this method inflates and returns its own view.
            base.OnCreateView(inflater, container, savedInstanceState);
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            var view = inflater.Inflate(Resource.Layout.fragment_my_drive_overview_score_tab, container, false);

            var descriptionLabel = view.FindViewById<TextView>(Resource.Id.label_my_drive_overview_score_tab_description);
            var titleLabel = view.FindViewById<TextView>(Resource.Id.label_my_drive_overview_score_tab_title);
            var icon = view.FindViewById<ImageView>(Resource.Id.img_my_drive_overview_score_tab);
            var tabDescriptionLabel = view.FindViewById<TextView>(Resource.Id.label_my_drive_overview_score_tab);
            descriptionLabel.Text = MyDriveDashboardStrings.ScoreTabDescriptionText;
            titleLabel.Text = MyDriveDashboardStrings.ScoreSectionTitle;
            // The icon and texts are set once here rather than bound, so later changes to TabIcon
            // or TabDescriptionText do not reach these views.
            icon.LoadImageData(ViewModel.TabIcon, Context, true);
            tabDescriptionLabel.Text = ViewModel.TabDescriptionText;
            var scoreRoundelView = view.FindViewById<ElementRoundelView>(Resource.Id.roundel_my_drive_overview_score_tab);
            var scoreSummaryView = view.FindViewById<MyDriveScoreSummaryView>(Resource.Id.score_summary_my_drive_overview_score_tab);
            // The three breakdown views are found by numbered ids; the order here (distance,
            // duration, trip count) pairs them with the properties bound below.
            var distanceBreakdownView = view.FindViewById<SummaryBreakdownView>(Resource.Id.my_drive_overview_score_tab_summary_breakdown_1);
            var durationBreakdownView = view.FindViewById<SummaryBreakdownView>(Resource.Id.my_drive_overview_score_tab_summary_breakdown_2);
            var tripCountBreakdownView = view.FindViewById<SummaryBreakdownView>(Resource.Id.my_drive_overview_score_tab_summary_breakdown_3);
            var howItsCalculatedView = view.FindViewById<ElementLinksView>(Resource.Id.how_its_calculated_my_drive_overview_score_tab);
            var overallScoreSummaryView = view.FindViewById<Group>(Resource.Id.group_my_drive_overview_overall_score_summary);
            var summarySplitDrawerView = view.FindViewById<Group>(Resource.Id.group_my_drive_overview_summary_split_drawer);

            BindingBuilder.Using<ElementRoundelView, MyDriveScoreTabViewModel>()
                .Bind(scoreRoundelView)
                .To(ViewModel, vm => vm.ScoreRoundelViewModel)
                .Apply();
            
            BindingBuilder.Using<MyDriveScoreSummaryView, MyDriveScoreTabViewModel>()
                .Bind(scoreSummaryView)
                .To(ViewModel, vm => vm.ScoreSummaryDisplayData)
                .Apply();

            BindingBuilder.Using<SummaryBreakdownView, MyDriveScoreTabViewModel>()
                .Bind(distanceBreakdownView)
                .To(ViewModel, vm => vm.DistanceBreakdownDisplayData)
                .Apply();
            
            BindingBuilder.Using<SummaryBreakdownView, MyDriveScoreTabViewModel>()
                .Bind(durationBreakdownView)
                .To(ViewModel, vm => vm.DurationBreakdownDisplayData)
                .Apply();
            
            BindingBuilder.Using<SummaryBreakdownView, MyDriveScoreTabViewModel>()
                .Bind(tripCountBreakdownView)
                .To(ViewModel, vm => vm.TripCountBreakdownDisplayData)
                .Apply();

            BindingBuilder.Using<ElementLinksView, MyDriveScoreTabViewModel>()
                .Bind(howItsCalculatedView)
                .To(ViewModel, vm => vm.ScoreCalculationElementViewModel)
                .Apply();

            // Both groups are bound to IsEmpty, this one inverted, so they always receive opposite
            // values: the overall summary group gets the negation of IsEmpty and the split drawer
            // group gets IsEmpty itself.
            BindingBuilder.Using<Group, MyDriveScoreTabViewModel>()
                .Bind(overallScoreSummaryView)
                .To(ViewModel, vm => vm.IsEmpty)
                .Invert()
                .Apply();

            BindingBuilder.Using<Group, MyDriveScoreTabViewModel>()
                .Bind(summarySplitDrawerView)
                .To(ViewModel, vm => vm.IsEmpty)
                .Apply();

            // Called after every binding is applied so values the view model sets during setup
            // reach the bound views.
            ViewModel.SetUp();


            return view;
        }
    }
}
