/*
 * Portrait activity that shows contact options in a RecyclerView and makes the toolbar the action
 * bar, with an up button and a fixed title. A ListResources object names the layouts and view ids
 * for the header, section-header and row cells. ContactUsRecyclerViewAdapter is given those ids
 * together with the view model.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Support.ContactUs;

namespace SolsaVia.Droid.Views.Support.ContactUs
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class ContactUsView: BaseView<ContactUsViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.ContactUsView);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.RecyclerView);

            // Rows name both an icon id and a label id, while the header and section-header cells
            // name only a label id.
            var listResources = new ListResources
            {
                HeaderLayoutId = Resource.Layout.HeaderCellLayout,
                HeaderLayoutLabelId = Resource.Id.HeaderLabel,
                SectionHeaderLayoutId = Resource.Layout.SectionHeaderCellLayout,
                SectionHeaderLayoutLabelId = Resource.Id.SectionHeaderLabel,
                ItemLayoutId = Resource.Layout.ContactUsRowCell,
                ItemLayoutIconId = Resource.Id.RowImageView,
                ItemLayoutLabelId = Resource.Id.RowLabel
            };
            var adapter = new ContactUsRecyclerViewAdapter(listResources, ViewModel);
            // A RecyclerView lays out no items without a layout manager. LinearLayoutManager gives
            // a single vertical list.
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(adapter);

            var toolbar = FindViewById<Toolbar>(Resource.Id.Toolbar);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewTitleStrings.ContactUsTitle;
            }
        }
    }   
}
