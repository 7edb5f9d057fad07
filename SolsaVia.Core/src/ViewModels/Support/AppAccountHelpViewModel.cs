/*
 * Backs an account help screen whose text, contact number and opening hours all come straight from
 * the injected help resources. When the view initializes it reports a page tag. The call command
 * reports a tap and then, on the main thread, asks the confirmation dialer to dial the resource
 * contact number. On an iOS tablet the command does nothing.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.ViewModels.Resources.Help;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using Analytics = SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Support
{
	public class AppAccountHelpViewModel : BaseSolsaViaViewModel
	{
		private readonly IConfirmationDialer _confirmationDialer;
		private readonly IDeviceInfo _deviceInfo;
		private readonly IAccountHelpResources _accountHelpResources;

	    public string Title => _accountHelpResources.Title;
		public string Description => _accountHelpResources.Description;
		public string ContactNumber => _accountHelpResources.ContactNumber;
		public string WeekDayLabel => _accountHelpResources.WeekDayLabel;
		public string WeekDayValue => _accountHelpResources.WeekDayValue;
	    public string WeekendSaturdayLabel => _accountHelpResources.WeekendSaturdayLabel;
	    public string WeekendSaturdayValue => _accountHelpResources.WeekendSaturdayValue;
		public string WeekendSundayLabel => _accountHelpResources.WeekendSundayLabel;
		public string WeekendSundayValue => _accountHelpResources.WeekendSundayValue;
		public string ContactInfo => _accountHelpResources.ContactInfo;
		/// <summary>
		/// Each read of this property builds a new command instance that wraps DoCall.
		/// </summary>
		public NonMvvmCrossBackgroundCommand CallCommand => new NonMvvmCrossBackgroundCommand(DoCall);

	    public AppAccountHelpViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer, IDeviceInfo deviceInfo, IAccountHelpResources accountHelpResources)
            : base(analyticsTracker)
        {
            _confirmationDialer = confirmationDialer;
            _deviceInfo = deviceInfo;
            _accountHelpResources = accountHelpResources;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // The page tag is reported only after the base class has finished its own
            // initialization.
            AnalyticsTracker.ReportAppState(StringResources.Analytics.AccountTags.RegistrationNeedHelpPageTag);
        }

        protected Task DoCall()
        {
            // The call is skipped only when the device is both a tablet and iOS. For example, an
            // Android tablet or an iOS phone dials, but an iOS tablet sends no analytics and does
            // not dial.
            if (_deviceInfo.DeviceIdiom != DeviceIdiom.Tablet || _deviceInfo.Platform != Platform.iOS)
            {
                AnalyticsTracker.ReportUserAction(StringResources.Analytics.AccountTags.RegistrationNeedHelpDialNumberTapped);
                // Dialing is queued onto the main thread, and DoCall does not wait for it.
                MainThreadComponent.RunOnMainThread(() =>
                {
                    // The number is read from the resources when the dial runs, so it is the same
                    // value that ContactNumber shows.
                    _confirmationDialer.Dial(new ConfirmationDialerCallModel
                    {
                        PhoneNumber = _accountHelpResources.ContactNumber
                    });
                });
            }

            // The task completes at once, possibly before the queued dial has run.
            return Task.CompletedTask;
        }

	}
}
