/*
 * An Android activity that shows pension details: it binds view-model values to its labels and
 * action view, and to three of its own properties whose setters change the screen. SetUpBindings
 * looks up every control before it binds anything, so the setters and actions that use those
 * fields find them assigned. The ElementSections setter builds the tab strip once, the first time
 * the first section has collections. DisplayFundMonthlyValues either grows an area chart from zero
 * height and fills it with the monthly fund values, or collapses it. FundValueHasPositiveValue
 * changes the fund label's padding and, through a separate action, whether the disclaimer is
 * shown.
 */
using Android.App;
using Android.Animation;
using Android.Runtime;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Widget;
using Bellalin.Mobile.Presentation.Droid.Charts;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Elements.Details;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using Google.Android.Material.Tabs;
using SolsaVia.Core.ViewModels.Pensions;
using System.Collections.Generic;
using System.Linq;
using AndroidX.AppCompat.App;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(Theme = "@style/Theme.Secondary",
        ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class PensionView : BaseSolsaViaElementBasedView<PensionViewModel>
    {
        /// <summary>
        /// Length in milliseconds of the chart's grow animation, as passed to
        /// ValueAnimator.SetDuration.
        /// </summary>
        public const int AreaChartAnimationDuration = 900;

        public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);
        IList<ElementSectionViewModel> _elementSections;
        /// <summary>
        /// Set after the tab header is built, so later section updates never add the tabs a second
        /// time.
        /// </summary>
        bool _elementSectionsInitialized;
        TabLayout _detailTabLayout;
        bool _displayFundMonthlyValues;
        AreaChartView _areaChartView;
        TextView _labelFundValue;
        TextView _labelEstimatedValueDisclaimer;
        ElementLargeActionView _largeActionDeterministicDetails;
        /// <summary>
        /// Chart height in pixels when it is shown, read from elementSize15 in AssignControls; the
        /// animation ends at this value.
        /// </summary>
        int _visibleAreaChartHeight;
        NestedScrollView _scrollView;
        /// <summary>
        /// Starts true to match the default layout, in which the fund label keeps its original
        /// padding.
        /// </summary>
        bool _fundValueHasPositiveValue = true;

        public IList<ElementSectionViewModel> ElementSections
        {
            get => _elementSections;
            set
            {
                _elementSections = value;
                // Only the first section is checked: tabs are built the first time it has any
                // element collections, and the flag then blocks every later rebuild.
                if (_elementSections[0].ElementCollections.Any() && !_elementSectionsInitialized)
                {
                    SetTabHeader();
                    _elementSectionsInitialized = true;
                }
            }
        }

        public bool DisplayFundMonthlyValues
        {
            get => _displayFundMonthlyValues;
            set
            {
                _displayFundMonthlyValues = value;
                if (_displayFundMonthlyValues)
                {
                    // Animates the height from 0 to _visibleAreaChartHeight over 900 ms, slowing
                    // towards the end; each update frame writes the current value into the chart's
                    // layout height.
                    var animator = ValueAnimator.OfInt(0, _visibleAreaChartHeight);
                    animator.SetDuration(AreaChartAnimationDuration);
                    animator.SetInterpolator(new DecelerateInterpolator());
                    animator.Update += (sender, e) => { SetAreaChartHeight((int)animator.AnimatedValue); };
                    animator.Start();
                    // The chart data is loaded right after the animation starts, so the chart
                    // fills while it grows.
                    InitializeFundMonthlyValuesGraph();
                }
                else
                {
                    // Hiding is immediate, with no animation.
                    SetAreaChartHeight(0);
                }
            }
        }

        public bool FundValueHasPositiveValue
        {
            get => _fundValueHasPositiveValue;
            set
            {
                _fundValueHasPositiveValue = value;

                // Only a false value changes anything: it sets the bottom padding to elementSize3.
                // A later true leaves the padding as it was last set.
                if (!_fundValueHasPositiveValue)
                {
                    _labelFundValue.SetPadding(_labelFundValue.PaddingStart, _labelFundValue.PaddingTop, _labelFundValue.PaddingEnd, Resources.GetDimensionPixelSize(Resource.Dimension.elementSize3));
                }
            }
        }

        protected override int LayoutId => Resource.Layout.pension;

        /// <summary>
        /// Reads the chart height first, so a later DisplayFundMonthlyValues change has its target.
        /// It then sets the toolbar with the view model's title and registers the two element
        /// collection views. It ends by wiring the bindings.
        /// </summary>
        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            _visibleAreaChartHeight = Resources.GetDimensionPixelSize(Resource.Dimension.elementSize15);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            // Holder 0 is the body collection and holder 1 is the scrolling collection.
            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.viewElementBodyCollection);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.viewElementScrollCollection);

            SetUpBindings();
        }

        void SetUpBindings()
        {
            _labelEstimatedValueDisclaimer = FindViewById<TextView>(Resource.Id.labelEstimatedValueDisclaimer);
            _labelEstimatedValueDisclaimer.Text = Bellalin.Mobile.ViewModels.Resources.Pension.PensionStrings.EstimatedValueDisclaimer;
            _detailTabLayout = FindViewById<TabLayout>(Resource.Id.tabDetails);
            _areaChartView = FindViewById<AreaChartView>(Resource.Id.pensionAreaChart);
            _labelFundValue = FindViewById<TextView>(Resource.Id.fundValue);
            _scrollView = FindViewById<NestedScrollView>(Resource.Id.scrollView);
            var fundValueHeader = FindViewById<TextView>(Resource.Id.fundValueHeader);
            _largeActionDeterministicDetails = FindViewById<ElementLargeActionView>(Resource.Id.largeActionDeterministicDetails);

            BindingBuilder.Using<ElementLargeActionView, PensionViewModel>().Bind(_largeActionDeterministicDetails).To(ViewModel, vm => vm.ShowDeterministicDetails).Apply();
            BindingBuilder.Using<TextView, PensionViewModel>().Bind(_labelFundValue).To(ViewModel, vm => vm.FundValue).Apply();
            BindingBuilder.Using<TextView, PensionViewModel>().Bind(fundValueHeader).To(ViewModel, vm => vm.FundValueHeader).Apply();
            BindingBuilder.Using<ElementLargeActionView, PensionViewModel>().Bind(_largeActionDeterministicDetails).To(ViewModel, x => x.EmvActionViewModel).Apply();

            // These bindings push view-model values into this activity's own properties, so the
            // setters above run the tab, chart and padding logic.
            Binder.BindPropertyToProperty(
                sourceObject: ViewModel,
                sourcePropertyExpression: vm => vm.ElementSections,
                destinationObject: this,
                destinationPropertyExpression: v => v.ElementSections);

            Binder.BindPropertyToProperty(
                sourceObject: ViewModel,
                sourcePropertyExpression: vm => vm.DisplayFundMonthlyValues,
                destinationObject: this,
                destinationPropertyExpression: v => v.DisplayFundMonthlyValues
            );

            Binder.BindPropertyToProperty(
                sourceObject: ViewModel,
                sourcePropertyExpression: vm => vm.FundValueHasPositiveValue,
                destinationObject: this,
                destinationPropertyExpression: v => v.FundValueHasPositiveValue
            );

            // FundValueHasPositiveValue is bound twice: once to the property, which sets the
            // padding, and once to this action, which sets the disclaimer's visibility.
            Binder.BindPropertyToAction(
                sourceObject: ViewModel,
                sourcePropertyExpression: vm => vm.FundValueHasPositiveValue,
                action: UpdateEstimatedValueDisclaimer
            );

            Binder.BindPropertyToAction(
                sourceObject: ViewModel,
                sourcePropertyExpression: vm => vm.ShowDeterministicDetails,
                action: UpdateDeterministicDetails
            );
        }

        void UpdateDeterministicDetails(bool showDeterministicDetails)
        {
            _largeActionDeterministicDetails.Visibility = showDeterministicDetails ? ViewStates.Visible : ViewStates.Gone;
        }

        void UpdateEstimatedValueDisclaimer(bool fundValueHasPositiveValue)
        {
            _labelEstimatedValueDisclaimer.Visibility = fundValueHasPositiveValue ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Points the tabs at the details pager. Tabs are built only for the flat style with more
        /// than one tab. Otherwise the tab layout is hidden and its holder's bottom padding is set
        /// to zero.
        /// </summary>
        void SetTabHeader()
        {
            AppViewModel.Tabs.ResourceId = Resource.Id.propertyDetailsPager;
            if (AppViewModel.Tabs.ElementTabsStyle == ElementTabsStyle.Flat && AppViewModel.Tabs.Tabs.Count > 1)
            {
                for (int i = 0; i < AppViewModel.Tabs.Tabs.Count; i++)
                {
                    ElementTabViewModel tab = AppViewModel.Tabs.Tabs[i];
                    // Each tab is appended and then fetched by index i, so GetTabAt(i) is the tab
                    // just added while the layout started empty.
                    _detailTabLayout.AddTab(_detailTabLayout.NewTab());
                    _detailTabLayout.GetTabAt(i).SetText(tab.Title);
                }
                // The view model's selected tab is selected before the handler is attached, so
                // this first selection is not sent back through SelectTab.
                _detailTabLayout.GetTabAt(AppViewModel.Tabs.SelectedTabIndex).Select();
                _detailTabLayout.TabSelected += OnTabSelected;
            }
            else
            {
                var tabSectionHolder = FindViewById<LinearLayout>(Resource.Id.tabSectionHolder);
                tabSectionHolder.SetPadding(tabSectionHolder.PaddingLeft, tabSectionHolder.PaddingTop, tabSectionHolder.PaddingRight, 0);
                _detailTabLayout.Visibility = ViewStates.Gone;
            }
        }

        void OnTabSelected(object sender, TabLayout.TabSelectedEventArgs e)
        {
            // The tab's position is passed to the view model as the index of the selected tab.
            AppViewModel.Tabs.SelectTab(e.Tab.Position);
        }

        void InitializeFundMonthlyValuesGraph() => _areaChartView.Initialize(ViewModel.FundMonthlyValues);

        void SetAreaChartHeight(int height)
        {
            // The height is set through LayoutParameters, and the object is assigned back so the
            // view lays itself out again at the new size.
            var layoutParams = _areaChartView.LayoutParameters;
            layoutParams.Height = height;
            _areaChartView.LayoutParameters = layoutParams;
        }
    }
}
