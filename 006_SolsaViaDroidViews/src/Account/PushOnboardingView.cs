using Android.App;
using Android.Content.PM;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    /// <summary>
    /// The push notifications offer after the biometric set-up: allow asks Android for the
    /// notification permission, and its answer goes to the view model.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light", NoHistory = true)]
    public class PushOnboardingView : ElementBasedView<PushOnboardingViewModel>
    {
        private const int NotificationPermissionRequestCode = 3101;
        private const string PostNotificationsPermission = "android.permission.POST_NOTIFICATIONS";

        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.PushOnboardingView;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            AppViewModel.SetUp(() => RequestPermissions(new[] { PostNotificationsPermission }, NotificationPermissionRequestCode));

            controlsModel.ElementsHolders[ElementBasedViewControls.GeneralElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_general);
            controlsModel.ElementsHolders[ElementBasedViewControls.ActionsElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_actions);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            if (requestCode == NotificationPermissionRequestCode)
                AppViewModel.ResponseToNotificationsDialogCommand.ExecuteAsync(grantResults.Length > 0 && grantResults[0] == Permission.Granted);
        }
    }
}
