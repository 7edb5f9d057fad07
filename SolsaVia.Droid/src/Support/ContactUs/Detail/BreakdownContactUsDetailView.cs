/*
 * Portrait-only activity that shows breakdown contact details through the shared detail view, with
 * its own view model type.
 */
using Android.App;
using Android.Content.PM;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;

namespace SolsaVia.Droid.Views.Support.ContactUs.Detail
{
    [Activity(Theme = "@style/Theme.Primary", ScreenOrientation = ScreenOrientation.Portrait)]
    public class BreakdownContactUsDetailView : BaseContactUsDetailView<BreakdownContactUsDetailViewModel> {}
}
