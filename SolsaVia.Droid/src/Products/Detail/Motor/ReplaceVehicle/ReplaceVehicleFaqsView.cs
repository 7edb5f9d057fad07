/*
 * Shows the vehicle replacement FAQ sections in an expandable list under a toolbar titled from
 * ViewTitleStrings. The view model's SetUp runs before FaqSections is handed to the adapter, so
 * the adapter receives whatever sections SetUp has prepared at that point.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.ExpandableText;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ReplaceVehicleFaqsView : BaseSolsaViaView<ReplaceVehicleFaqsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.layout_replace_vehicle_faqs);
            SetupToolbar(ViewTitleStrings.FaqsTitle);

            ViewModel.SetUp();
            
            var faqListView = FindViewById<ExpandableListView>(Resource.Id.listViewFAQSections);
            faqListView.SetAdapter(new ExpandableTextListAdapter(this, ViewModel.FaqSections, null));
        }
    }
}
