using Android.OS;
using Android.Widget;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Help
{
    /// <summary>The controls of an AccountHelpView, found in its layout by the subclass.</summary>
    public class AccountHelpViewControls
    {
        public TextView LabelTitle { get; set; }

        public TextView LabelDescription { get; set; }

        public Button ButtonContact { get; set; }

        public TextView LabelWeekDays { get; set; }

        public TextView LabelWeekDaysAvailability { get; set; }

        public TextView LabelWeekendSaturday { get; set; }

        public TextView LabelWeekendSaturdayAvailability { get; set; }

        public TextView LabelWeekendSunday { get; set; }

        public TextView LabelWeekendSundayAvailability { get; set; }

        public TextView LabelContactInfo { get; set; }

        public ImageButton ImageButtonClose { get; set; }
    }

    /// <summary>
    /// The account help screen (who to call and when): the subclass binds the texts and the call
    /// button; the close button closes the screen.
    /// </summary>
    public abstract class AccountHelpView<TViewModel> : BaseView<TViewModel>
        where TViewModel : BaseViewModel
    {
        protected abstract int LayoutId { get; }

        public AccountHelpViewControls Controls { get; private set; }

        protected abstract void AssignControls(AccountHelpViewControls controlsModel);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(LayoutId);
            Controls = new AccountHelpViewControls();
            AssignControls(Controls);

            Controls.ImageButtonClose.Click += (sender, e) => OnBackPressed();
        }
    }
}
