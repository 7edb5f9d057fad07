/*
 * One entry in a list of phone numbers within a contact-us section. Its dial command reports
 * ActionTag to analytics and then asks the confirmation dialer to call PhoneNumber. Header,
 * PhoneNumber and ActionTag are set by the caller after construction.
 */
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Attributes;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections
{
    public class MultiplePhoneNumberSectionEntryViewModel : MvxViewModel
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IConfirmationDialer _confirmationDialer;

        public string Header { get; set; }
        public string PhoneNumber { get; set; }
        public string ActionTag { get; set; }

        /// <summary>
        /// A new command is built on each read. It uses the ActionTag and PhoneNumber values
        /// current at execution time, so changing them after binding affects the next dial.
        /// </summary>
        public IAsyncCommand DialNumberCommand => new NonMvvmCrossAsyncCommand(DialNumber);

        public ISimplePopupPresenter SimplePopupPresenter { get; set; }

        public MultiplePhoneNumberSectionEntryViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer)
        {
            _analyticsTracker = analyticsTracker;
            _confirmationDialer = confirmationDialer;
        }

        private Task DialNumber()
        {
            _analyticsTracker.ReportUserAction(ActionTag);

            _confirmationDialer.Dial(new ConfirmationDialerCallModel
            {
                PhoneNumber = PhoneNumber
            });

            return Task.CompletedTask;
        }
    }
}
