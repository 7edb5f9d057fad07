/*
 * Portrait activity that lists FAQ sections in an expandable list and makes the toolbar the action
 * bar, with an up button and a fixed title. The adapter receives the view model's FaqSections and
 * a callback that collapses a group by index. Because the lambda captures faqListView, the
 * callback always acts on the list the adapter is attached to.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Presentation.Droid.ExpandableText;
using Bellalin.Mobile.ViewModels.Support;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.ViewModels.Support;
using SolsaVia.Droid.Helpers;
using Bellalin.Mobile.ViewModels.Support.FAQPages;
using SolsaVia.Core;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Droid.Views.Support
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class AppFaqsView : BaseSolsaViaView<AppFaqsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.AppFaqsView);            
            var faqListView = FindViewById<ExpandableListView>(Resource.Id.faqListView);
            faqListView.SetAdapter(
                new ExpandableTextListAdapter(
                    this, ViewModel.FaqSections, 
                    (int index) => faqListView.CollapseGroup(index)));

            var toolbar = FindViewById<Toolbar>(Resource.Id.Toolbar);
            SetSupportActionBar(toolbar);
            // The up button and title are set only when an action bar exists after
            // SetSupportActionBar.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewTitleStrings.AppFaqsTitle;
            }            
        }
    }
}
