/*
 * Same structure as MyDriveTermsOfUseView, but typed to BaseTermsOfUseViewModel. The base takes
 * the title and HTML from the view model, receives the WebView and Toolbar through AssignControls,
 * and asks the view model about each URL.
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
    public class TermsOfUseView : EmbeddedHtmlView<BaseTermsOfUseViewModel>
    {
        protected override int LayoutId
        {
            get { return Resource.Layout.EmbeddedHtmlView; }
        }

        protected override string ViewModelTitle => ViewModel.Title;
        protected override string HtmlContent => ViewModel.HtmlContent;
        /// <summary>
        /// The callback blocks on HandleUrl's task to produce the bool it must return.
        /// </summary>
        protected override Func<string, bool> HandleUrlFunc => url => ViewModel.HandleUrl(url).GetAwaiter().GetResult();

        protected override void AssignControls(EmbeddedHtmlViewControls controlsModel)
        {
            controlsModel.WebView = FindViewById<Android.Webkit.WebView>(Resource.Id.WebView);
            controlsModel.Toolbar = FindViewById<Toolbar>(Resource.Id.Toolbar);
        }
    }
}
