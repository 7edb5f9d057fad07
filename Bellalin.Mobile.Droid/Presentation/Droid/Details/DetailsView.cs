/*
 * Builds a product detail screen in code as a vertical stack of a header, a call-to-action bar and
 * a RecyclerView list, then fills them from a DetailsViewModel in Initialize. The header and the
 * bar each get their own sub view model, and the list gets a DetailsAdapter built from the status
 * and information view models.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Droid.Details.CallToAction;
using Bellalin.Mobile.Presentation.Droid.Details.Header;

namespace Bellalin.Mobile.Presentation.Droid.Details
{
    /// <summary>
    /// A whole product detail screen in one view (for fragments): the header, the call-to-action
    /// bar and the list of status and information rows. Initialize shows a DetailsViewModel; a
    /// missing part is hidden.
    /// </summary>
    public class DetailsView : LinearLayout
    {
        private readonly DetailsCollapsingHeaderView _header;
        private readonly DetailsCallToActionView _callToAction;
        private readonly RecyclerView _list;

        public DetailsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
            _header = new DetailsCollapsingHeaderView(context);
            _callToAction = new DetailsCallToActionView(context);
            _list = new RecyclerView(context);
            // A RecyclerView shows nothing without a layout manager, so a vertical
            // LinearLayoutManager is set before any adapter is given.
            _list.SetLayoutManager(new LinearLayoutManager(context));
            // Children are added in display order: the header on top, then the bar, then the list.
            AddView(_header);
            AddView(_callToAction);
            AddView(_list);
        }

        public DetailsViewModel ViewModel { get; private set; }

        public void Initialize(DetailsViewModel viewModel)
        {
            ViewModel = viewModel;

            if (viewModel == null)
            {
                _header.Visibility = ViewStates.Gone;
                _callToAction.Visibility = ViewStates.Gone;
                // Clearing the adapter drops the rows left from any earlier view model.
                _list.SetAdapter(null);
                return;
            }

            _header.SetUp(viewModel.HeaderViewModel);

            if (viewModel.CallToActionViewModel != null)
            {
                _callToAction.Initialize(viewModel.CallToActionViewModel);
            }
            else
            {
                _callToAction.Visibility = ViewStates.Gone;
            }

            _list.SetAdapter(new DetailsAdapter(Context, viewModel.StatusViewModel, viewModel.InformationViewModel));
        }
    }
}
