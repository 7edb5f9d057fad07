/*
 * An Android screen that shows a group account's display items as a vertical list. OnCreate sets
 * the layout and toolbar, creates the adapter, attaches it to the list, and only then binds the
 * view model's DisplayData to this view's DisplayData property. Each value the binder sets is
 * passed to the adapter, which re-tags the entries and redraws the list.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.Support;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.ViewModels.Products.Detail.GroupAccounts;

namespace SolsaVia.Droid.Views.Products.Detail.GroupAccounts
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class GroupAccountDetailView : BaseSolsaViaView<GroupAccountDetailViewModel>
    {
        private GroupAccountRecyclerViewAdapter _adapter;
        private IList<BaseDisplayData> _displayData;

        public IList<BaseDisplayData> DisplayData
        {
            get => _displayData;
            set
            {
                _displayData = value;
                // A list set while the adapter is null, or a null list, is stored but not shown,
                // so the screen keeps its previous rows.
                if (_adapter != null && _displayData != null)
                {
                    _adapter.UpdateData(_displayData);
                    _adapter.NotifyDataSetChanged();
                }
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.group_account_detail_view);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            _adapter = new GroupAccountRecyclerViewAdapter(this);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.group_account_collection);
            recyclerView.SetAdapter(_adapter);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));

            // The binding is made last so that the adapter and RecyclerView already exist when the
            // first value arrives.
            Binder.BindPropertyToProperty(new PropertyToPropertyBindingDescription<GroupAccountDetailViewModel, GroupAccountDetailView, IList<BaseDisplayData>>
            {
                DestinationObject = this,
                SourceObject = ViewModel,
                SourcePropertyExpression = vm => vm.DisplayData,
                DestinationPropertyExpression = v => v.DisplayData
            });
        }
    }
}
