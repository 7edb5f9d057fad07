/*
 * Activity that shows the view model's HTML explanation of score calculation in a WebView. The
 * EmbeddedHtmlView base drives it through the overridden layout id, title, HTML content, URL
 * handler and control assignment.
 */
using Android.App;
using Android.Content.PM;
using AndroidX.AppCompat.Widget;
using Android.Webkit;
using Bellalin.Mobile.Views.Droid.Mvx.Html;
using SolsaVia.Core.ViewModels.MyDrive;

namespace SolsaVia.Droid.Views.MyDrive
{
    [Activity(Theme = "@style/Theme.TealDark", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MyDriveHowIsMyScoreCalculatedView : EmbeddedHtmlView<MyDriveHowIsMyScoreCalculatedViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_my_drive_how_is_my_score_calculated;
        protected override string ViewModelTitle => ViewModel.Title;

        protected override string HtmlContent => ViewModel.HtmlContent;

        /// <summary>
        /// Waits synchronously on the view model's async HandleUrl and returns its bool, so each
        /// URL check blocks until that task ends.
        /// </summary>
        protected override System.Func<string, bool> HandleUrlFunc => url => ViewModel.HandleUrl(url).GetAwaiter().GetResult();

        protected override void AssignControls(EmbeddedHtmlViewControls controlsModel)
        {
            controlsModel.WebView = FindViewById<WebView>(
                Resource.Id.view_embedded_html_web_view_html);

            controlsModel.Toolbar = FindViewById<Toolbar>(
                Resource.Id.view_embedded_html_toolbar_nav);

            // The toolbar's context is given the teal dark theme, matching the activity attribute;
            // a null context is skipped.
            controlsModel.Toolbar.Context?.SetTheme(Resource.Style.Theme_TealDark);
        }
    }
}
