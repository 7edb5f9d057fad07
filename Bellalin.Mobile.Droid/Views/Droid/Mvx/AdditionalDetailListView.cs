using System.ComponentModel;
using System.Linq;
using Android.OS;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx
{
    /// <summary>The controls of an AdditionalDetailListView, found in its layout by the subclass.</summary>
    public class AdditionalDetailListViewControls
    {
        public AndroidX.AppCompat.Widget.Toolbar Toolbar { get; set; }

        /// <summary>The list's container: one title and one detail label per item go in it.</summary>
        public LinearLayout ScrollContent { get; set; }
    }

    /// <summary>
    /// A screen listing an AdditionalDetailListViewModel's title and detail pairs under a toolbar
    /// with its Title (and an up button). A detail's LinksWithActions are links inside its text:
    /// tapping the label runs the link's command. The list is built again when the view model
    /// reports a change and each time the screen starts.
    /// </summary>
    public abstract class AdditionalDetailListView : BaseView<AdditionalDetailListViewModel>
    {
        private AdditionalDetailListViewModel _subscribed;

        protected abstract int LayoutId { get; }

        public AdditionalDetailListViewControls Controls { get; private set; }

        protected abstract void AssignControls(AdditionalDetailListViewControls controlsModel);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(LayoutId);
            Controls = new AdditionalDetailListViewControls();
            AssignControls(Controls);

            SetSupportActionBar(Controls.Toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            if (ViewModel != null)
            {
                _subscribed = ViewModel;
                _subscribed.PropertyChanged += OnViewModelPropertyChanged;
            }

            ShowDetails();
        }

        protected override void OnStart()
        {
            base.OnStart();
            ShowDetails();
        }

        protected override void OnDestroy()
        {
            if (_subscribed != null)
            {
                _subscribed.PropertyChanged -= OnViewModelPropertyChanged;
                _subscribed = null;
            }
            base.OnDestroy();
        }

        protected virtual void ShowDetails()
        {
            if (ViewModel == null)
                return;

            SupportActionBar.Title = ViewModel.Title;
            var content = Controls.ScrollContent;
            content.RemoveAllViews();
            foreach (var item in (ViewModel.TitleDetailsList ?? Enumerable.Empty<TitleDetailViewModel>()).Where(i => i != null).ToList())
            {
                var title = new TextView(this) { Text = item.Title };
                content.AddView(title);

                var detail = new TextView(this);
                if (item.LinksWithActions != null && item.LinksWithActions.Count > 0)
                    detail.SetUpMultiClickableTextView(item.Detail, item.LinksWithActions);
                else
                    detail.Text = item.Detail;
                content.AddView(detail);
            }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e) => UiThread.Run(ShowDetails);
    }
}
