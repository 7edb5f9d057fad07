/*
 * Screen for changing a date: it sets up a toolbar with an up arrow and a title taken from the
 * view model, fills a fixed heading and a styled information text, then wires a date input element
 * and an action element to their own view models. The date controls are set up only when the view
 * model supplies an input view model; otherwise both are hidden and the screen shows text only.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;


namespace SolsaVia.Droid.Views.Products.Detail.Motor
{
    [Activity(
            Theme = "@style/Theme.TealDark",
            ScreenOrientation = ScreenOrientation.Portrait)]
    public class BellalinOnlineMotorChangeDateView : BaseSolsaViaView<BellalinOnlineMotorChangeDateViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.BellalinOnlineMotorChangeDateView);
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // The toolbar title comes from the view model, while the heading set in InitializeView
            // is a fixed string resource.
            SupportActionBar.Title = ViewModel.Title;
            InitializeView();
        }

        private void InitializeView()
        {
            var titleTextView = FindViewById<TextView>(Resource.Id.title);
            var dateInformationTextView = FindViewById<TextView>(Resource.Id.dateInformationText);
            var dateActionView = FindViewById<ElementActionView>(Resource.Id.elementActionView);
            var dateInputView = FindViewById<ElementDateInputView>(Resource.Id.elementDateView);

            titleTextView.Text = BellalinOnlineMotorDetailStrings.ChangeDateTitle;

            // The sub-text and the future-date text are passed together with an emphasised font
            // style and a bold typeface; how the two strings are combined and styled is decided
            // inside SetUpStyledTextView.
            dateInformationTextView.SetUpStyledTextView(ViewModel.ChangeDateSubText, ViewModel.FutureChangeDateText,
                FontStyle.DetailParagraphEmphasised, Android.Graphics.TypefaceStyle.Bold);

            // Only the input view model is tested, so the action view model is expected to be
            // present whenever the input one is.
            if (ViewModel.ChangeDateInputViewModel != null)
            {
                dateInputView.SetUp(ViewModel.ChangeDateInputViewModel);
                dateActionView.SetUp(ViewModel.ChangeDateActionViewModel);
            }
            else
            {
                // Gone rather than Invisible, so the hidden controls take no layout space.
                dateInputView.Visibility = Android.Views.ViewStates.Gone;
                dateActionView.Visibility = Android.Views.ViewStates.Gone;
            }
        }


    }
}
