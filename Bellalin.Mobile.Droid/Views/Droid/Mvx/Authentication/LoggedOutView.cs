using Android.OS;
using Android.Widget;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Authentication
{
    /// <summary>The controls of a LoggedOutView, found in its layout by the subclass.</summary>
    public class LoggedOutViewControls
    {
        public Bellalin.Mobile.Presentation.Droid.Toolbar.Toolbar Toolbar { get; set; }

        public TextView LoggedOutMessageTextView { get; set; }

        public Button LoginButton { get; set; }
    }

    /// <summary>
    /// Shown when the session ended (signed out, timed out): a message and the log in button (the
    /// subclass binds its command).
    /// </summary>
    public abstract class LoggedOutView<TViewModel> : BaseView<TViewModel>
        where TViewModel : BaseViewModel
    {
        protected abstract int LayoutId { get; }

        public LoggedOutViewControls Controls { get; private set; }

        protected abstract void AssignControls(LoggedOutViewControls controlsModel);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(LayoutId);
            Controls = new LoggedOutViewControls();
            AssignControls(Controls);

            SetSupportActionBar(Controls.Toolbar);
            SupportActionBar.Title = AuthenticationViewStrings.LoggedOutTitle;
            Controls.LoggedOutMessageTextView.Text = AuthenticationViewStrings.LoggedOutMessage;
            Controls.LoginButton.Text = AuthenticationViewStrings.LoggedOutLogin;
        }
    }
}
