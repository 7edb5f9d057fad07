/*
 * Portrait activity that shows the view model's title and HTML content through the
 * EmbeddedHtmlView base, using the shared EmbeddedHtmlView layout. AssignControls gives the base
 * the WebView and the Toolbar. HandleUrlFunc lets the view model decide whether a URL is handled.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Bellalin.Mobile.Views.Droid.Mvx.Html;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.ViewModels.Terms;

namespace SolsaVia.Droid.Views.Terms
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class MyDriveTermsOfUseView : EmbeddedHtmlView<MyDriveTermsOfUseViewModel>
    {
        protected override int LayoutId
        {
            get { return Resource.Layout.EmbeddedHtmlView; }
        }

        protected override string ViewModelTitle => ViewModel.Title;
        protected override string HtmlContent => ViewModel.HtmlContent;
        /// <summary>
        /// HandleUrl is awaited synchronously because the callback must return a bool.
        /// </summary>
        protected override Func<string, bool> HandleUrlFunc => url => ViewModel.HandleUrl(url).GetAwaiter().GetResult();

        protected override void AssignControls(EmbeddedHtmlViewControls controlsModel)
        {
            controlsModel.WebView = FindViewById<Android.Webkit.WebView>(Resource.Id.WebView);
            controlsModel.Toolbar = FindViewById<Toolbar>(Resource.Id.Toolbar);
        }
    }
}
