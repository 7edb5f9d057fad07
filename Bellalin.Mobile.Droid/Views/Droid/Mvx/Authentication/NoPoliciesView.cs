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
    /// call, and the contact button (the subclass binds its command). The button reads the view
    /// model's ContactUsText when it has one (e.g. "Call us on ..."), else a plain "Contact us".
    /// </summary>
    public abstract class NoPoliciesView<TViewModel> : BaseView<TViewModel>
        where TViewModel : BaseViewModel
    {
        protected abstract int LayoutId { get; }

        public NoPoliciesViewControls Controls { get; private set; }

        protected abstract void AssignControls(NoPoliciesViewControls controlsModel);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(LayoutId);
            Controls = new NoPoliciesViewControls();
            AssignControls(Controls);

            if (Controls.Toolbar != null)
            {
                SetSupportActionBar(Controls.Toolbar);
                if (SupportActionBar != null)
                    SupportActionBar.Title = AuthenticationViewStrings.NoPoliciesTitle;
            }

            if (Controls.LabelNoPolicies != null)
                Controls.LabelNoPolicies.Text = AuthenticationViewStrings.NoPoliciesMessage;
            if (Controls.LabelGiveUsACall != null)
                Controls.LabelGiveUsACall.Text = AuthenticationViewStrings.NoPoliciesGiveUsACall;
            if (Controls.ButtonContactUs != null)
            {
                var contactUs = ViewModel?.GetType().GetProperty("ContactUsText")?.GetValue(ViewModel) as string;
                Controls.ButtonContactUs.Text = string.IsNullOrEmpty(contactUs) ? AuthenticationViewStrings.NoPoliciesContactUs : contactUs;
            }
        }

    }
}
