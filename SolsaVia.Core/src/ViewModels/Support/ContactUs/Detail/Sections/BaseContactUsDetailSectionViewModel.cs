/*
 * Base view model for one contact-us detail section. It carries the texts, phone numbers and
 * analytics tags that a caller sets through public setters. It also exposes a command that reports
 * DialActionTag and then dials PhoneNumber through the confirmation dialer, and a command that
 * reports LinkActionTag and then runs PerformLinkAction. Subclasses decide HasLinkText and what
 * the link action does.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using Bellalin.Mobile.Presentation.Popup;
using MvvmCross.ViewModels;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections
{
    public abstract class BaseContactUsDetailSectionViewModel : MvxViewModel
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IConfirmationDialer _confirmationDialer;

        public string Title { get; set; }
        public string PhoneNumber { get; set; }
        public string DetailHeader { get; set; }
        public string DetailText1 { get; set; }
        public string DetailText2 { get; set; }

        public string DetailText3LinkedSubstringText { get; set; }

        public string DialActionTag { get; set; }
        public string LinkActionTag { get; set; }

        public IList<MultiplePhoneNumberSectionEntryViewModel> PhoneNumbers { get; set; }

        public abstract bool HasLinkText { get; }

        /// <summary>
        /// Both a null list and an empty list count as having no multiple numbers.
        /// </summary>
        public bool HasMultiplePhoneNumbers => PhoneNumbers != null && PhoneNumbers.Any();

        public string TabletContactUsText => string.Format(SupportStrings.TabletContactUsFormat, PhoneNumber);

        /// <summary>
        /// Each read of these properties builds a new command object. Both commands read the tag
        /// and number properties when they run, not when they are created.
        /// </summary>
        public IAsyncCommand DialNumberCommand => new NonMvvmCrossAsyncCommand(DialNumber);
        public ICommand HandleLinkCommand => new NonMvvmCrossCommand(HandleLink);

        public ISimplePopupPresenter SimplePopupPresenter { get; set; }

        protected BaseContactUsDetailSectionViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer)
        {
            _analyticsTracker = analyticsTracker;
            _confirmationDialer = confirmationDialer;
        }

        /// <summary>
        /// The default does nothing, so the link command of a subclass that does not override it
        /// only reports the analytics tag.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected virtual void PerformLinkAction()
        {
            
        }

        /// <summary>
        /// The analytics report comes before the dial request. The dialer receives whatever
        /// PhoneNumber holds at that moment.
        /// </summary>
        private Task DialNumber()
        {
            _analyticsTracker.ReportUserAction(DialActionTag);

            _confirmationDialer.Dial(new ConfirmationDialerCallModel
            {
                PhoneNumber = PhoneNumber
            });

            return Task.CompletedTask;
        }

        private void HandleLink()
        {
            _analyticsTracker.ReportUserAction(LinkActionTag);
            PerformLinkAction();
        }
    }
}
