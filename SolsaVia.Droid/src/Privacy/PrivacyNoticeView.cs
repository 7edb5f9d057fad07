/*
 * Portrait activity that shows the privacy notice as embedded HTML. It hands the base HTML view
 * its layout, its title and content from the view model, and a URL handler that asks the view
 * model about each link.
 */
using System;
using Android.App;
using Android.Content.PM;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Views.Droid.Mvx.Html;
using SolsaVia.Core.ViewModels.Privacy;

namespace SolsaVia.Droid.Views.Privacy
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class PrivacyNoticeView : EmbeddedHtmlView<PrivacyNoticeViewModel>
    {
        protected override int LayoutId => Resource.Layout.PrivacyNoticeView;

        protected override string ViewModelTitle => ViewModel.Title;

        protected override string HtmlContent => ViewModel.HtmlContent;

        /// <summary>
        /// Blocks the calling thread until the view model's async HandleUrl completes, then returns
        /// its bool result to the base view.
        /// </summary>
        protected override Func<string, bool> HandleUrlFunc => url => ViewModel.HandleUrl(url).GetAwaiter().GetResult();

        /// <summary>
        /// The WebView and the toolbar must both exist in PrivacyNoticeView's layout under these
        /// ids.
        /// </summary>
        protected override void AssignControls(EmbeddedHtmlViewControls controlsModel)
        {
            controlsModel.WebView = FindViewById<Android.Webkit.WebView>(Resource.Id.webView);
            controlsModel.Toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
        }
    }
}
