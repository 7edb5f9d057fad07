/*
 * Shows the view model's preference elements in a RecyclerView above a save button bound to the
 * view model. OnCreate builds the adapter and item decorator, wires the list, and binds the
 * button's Enabled, Visibility and command. Only then does it subscribe to PropertyChanged. When
 * the view model reports a change to Elements, the handler copies the list into this view's
 * Elements property. Its setter pushes the list to both the adapter and the decorator, so item
 * margins stay matched to the rows.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Behaviors;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.Resources.Preferences;
using Bellalin.Mobile.Views.Droid.Mvx;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using MvvmCross.ViewModels;
using SolsaVia.Core.ViewModels.Preferences;
using System.Collections.Generic;

namespace SolsaVia.Droid.Views.Preferences
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class PaperlessPreferencesView : BaseSolsaViaView<PaperlessPreferencesViewModel>
    {
        private IList<ElementViewModel> _elements;

        /// <summary>
        /// Every assignment refreshes the list, even of the same instance; the setter relies on
        /// _adapter and _itemDecorator having been created in OnCreate.
        /// </summary>
        public IList<ElementViewModel> Elements
        {
            get { return _elements; }
            set
            {
                _elements = value;
                UpdateViewContent();
            }
        }

        private ElementBasedAdapter _adapter;
        private ElementBasedItemDecorator _itemDecorator;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_paperless_preferences);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.app_bar);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = PaperlessPreferencesViewModel.ViewTitle;
            }
            
            // The ElementViewHolderFactory is passed to the adapter, which creates the rows for
            // each element.
            _adapter = new ElementBasedAdapter(this, new ElementViewHolderFactory());

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.list);
            // Tells RecyclerView that changes to the content do not change the list's own size, so
            // it can skip re-measuring its bounds.
            recyclerView.HasFixedSize = true;
            // Held in a field because the decorator receives every new list alongside the adapter.
            _itemDecorator = new ElementBasedItemDecorator(new ElementBasedListViewMarginProvider(this));
            recyclerView.AddItemDecoration(_itemDecorator);
            recyclerView.SetAdapter(_adapter);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));

            var saveButton = FindViewById<MaterialButton>(Resource.Id.button_save);
            saveButton.Text = PaperlessPreferencesStrings.ButtonSave;
            // Three separate bindings: the button's enabled state, visibility and click command
            // each follow their own view model member.
            BindingBuilder.Using<Button, PaperlessPreferencesViewModel>().Bind(saveButton)
                .To(vm => vm.IsSaveEnabled).For(sb => sb.Enabled)
                .Apply();
            BindingBuilder.Using<Button, PaperlessPreferencesViewModel>().Bind(saveButton)
                .To(vm => vm.IsSaveVisible).For(sb => sb.Visibility)
                .Apply();
            BindingBuilder.Using<Button, PaperlessPreferencesViewModel>().Bind(saveButton)
                .To(vm => vm.SavePreferencesCommand)
                .Apply();
            
            // Subscribed last, after the adapter and decorator exist, so no change event can reach
            // UpdateViewContent before they are set.
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        private void UpdateViewContent()
        {
            // Adapter and decorator are given the same list, so each decoration lines up with the
            // row at the same position.
            _adapter.UpdateData(Elements);
            _itemDecorator.UpdateData(Elements);
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes to any other property are ignored; only Elements triggers a list refresh.
            if (e.PropertyName == nameof(PaperlessPreferencesViewModel.Elements))
            {
                Elements = ViewModel.Elements;
            }
        }
    }
}
