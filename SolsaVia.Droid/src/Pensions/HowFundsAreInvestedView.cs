/*
 * Android activity showing how pension funds are invested, as a pie chart above two element lists.
 * AssignControls sets up the toolbar, stores the chart view and puts the two element holders in
 * the controls model. It then binds the view model's ChartData property to UpdateChartData, so
 * chart data that reaches the view model is drawn into the pie chart.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.Presentation.Charts;
using Bellalin.Mobile.Presentation.Droid.Charts;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
	public class HowFundsAreInvestedView : BaseSolsaViaElementBasedView<HowFundsAreInvestedViewModel>
	{
		public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);

		protected override int LayoutId => Resource.Layout.how_funds_are_invested_view;

		protected override void AssignControls(ElementBasedViewControls controlsModel)
		{
			var topBar = (Toolbar)FindViewById(Resource.Id.ToolbarPensionFundsInvested);
			SetSupportActionBar(topBar);
			if (SupportActionBar != null)
			{
				SupportActionBar.SetDisplayHomeAsUpEnabled(true);
				SupportActionBar.Title = ViewModel.Title;
			}

			// The chart is found before the binding below is registered, so UpdateChartData has a
			// chart to initialise.
			_pieChartView = (PieChartView)FindViewById(Resource.Id.PieChartView);
			controlsModel.ElementsHolders[0] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderOne);
			controlsModel.ElementsHolders[1] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderTwo);

			var chartBindingDescription = new PropertyToActionBindingDescription<HowFundsAreInvestedViewModel, ChartViewModel>
			{
				Action = UpdateChartData,
				SourceObject = ViewModel,
				SourcePropertyExpression = vm => vm.ChartData
			};
			Binder.BindPropertyToAction(chartBindingDescription);
		}

		private void UpdateChartData(ChartViewModel chartViewModel)
		{
			// A null chart model is ignored, and the chart keeps whatever it last showed.
			if (chartViewModel != null)
			{
				_pieChartView.Initialize(chartViewModel);
			}
		}

		private PieChartView _pieChartView;
	}
}
