using Android.OS;
using Android.Widget;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Authentication
{
    /// <summary>The controls of a NoPoliciesView, found in its layout by the subclass.</summary>
    public class NoPoliciesViewControls
    {
        public TextView LabelNoPolicies { get; set; }

        public TextView LabelGiveUsACall { get; set; }

        public Button ButtonContactUs { get; set; }

        public Bellalin.Mobile.Presentation.Droid.Toolbar.Toolbar Toolbar { get; set; }
    }

    /// <summary>
    /// Told to a signed-in customer who holds no policy the app can show: the message, a hint to
    /// call, and the contact button (the subclass binds its command), with the subclass's
    /// ContactUsText, else a plain "Contact us".
    /// </summary>
    public abstract class NoPoliciesView<TViewModel> : BaseView<TViewModel>
        where TViewModel : BaseViewModel
    {
        protected abstract int LayoutId { get; }

        public NoPoliciesViewControls Controls { get; private set; }

        protected abstract void AssignControls(NoPoliciesViewControls controlsModel);

        /// <summary>The contact button's text: the view model's own (e.g. "Call us on ...") where it has one.</summary>
        protected virtual string ContactUsText => AuthenticationViewStrings.NoPoliciesContactUs;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(LayoutId);
            Controls = new NoPoliciesViewControls();
            AssignControls(Controls);

            SetSupportActionBar(Controls.Toolbar);
            SupportActionBar.Title = AuthenticationViewStrings.NoPoliciesTitle;
            Controls.LabelNoPolicies.Text = AuthenticationViewStrings.NoPoliciesMessage;
            Controls.LabelGiveUsACall.Text = AuthenticationViewStrings.NoPoliciesGiveUsACall;
            Controls.ButtonContactUs.Text = ContactUsText;
        }
    }
}
