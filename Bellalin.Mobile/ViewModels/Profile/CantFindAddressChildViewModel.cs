/*
 * Builds the can't-find-address help content in SetUp: a header section followed by two call
 * sections. Line builds each call section from the provider's location text, phone number and
 * opening hours. Tapping a number goes through Call, which raises UserEvent with that line's event
 * type and then asks the confirmation dialer to dial. The provider's values are read when SetUp
 * runs, so later changes appear only after SetUp is called again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Resources.Profile;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;

namespace Bellalin.Mobile.ViewModels.Profile
{
    /// <summary>
    /// Who to call when the address is not found: the primary (UK) and secondary (overseas) lines
    /// of the app's ICantFindAddressSupportDetailsProvider with their opening hours. A number's
    /// tap is reported and dialled after the user confirms.
    /// </summary>
    public class CantFindAddressChildViewModel : ElementSectionsChildViewModel, ICantFindAddressChildViewModel
    {
        private readonly ICantFindAddressSupportDetailsProvider _supportDetailsProvider;
        private readonly IConfirmationDialer _confirmationDialer;

        public CantFindAddressChildViewModel(ICantFindAddressSupportDetailsProvider supportDetailsProvider, IConfirmationDialer confirmationDialer)
        {
            _supportDetailsProvider = supportDetailsProvider;
            _confirmationDialer = confirmationDialer;
        }

        public event EventHandler<CantFindAddressUserEventType> UserEvent;

        public void SetUp()
        {
            var provider = _supportDetailsProvider;
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Header",
                    new ElementTextViewModel(CantFindAddressStrings.CantFindYourAddress, ElementTextStyle.Title),
                    new ElementTextViewModel(CantFindAddressStrings.Description, ElementTextStyle.Default)),
                Line("Primary", provider.PrimarySupportLocationText, provider.PrimarySupportPhoneNumber, provider.PrimaryOpenDatesAndTimes,
                    CantFindAddressUserEventType.UkPhoneNumberTapped),
                Line("Secondary", provider.SecondarySupportLocationText, provider.SecondarySupportPhoneNumber, provider.SecondaryOpenDatesAndTimes,
                    CantFindAddressUserEventType.OverseasPhoneNumberTapped)
            };
        }

        /// <summary>
        /// The key names both the section and its call action. For example, "Primary" pairs with
        /// the UK event type.
        /// </summary>
        private ElementSectionViewModel Line(string key, string location, string number, IList<KeyValuePair<string, string>> hours,
                                             CantFindAddressUserEventType tapEvent)
        {
            // Fixes the order: location, then the tappable number, then the lines-open label, with
            // the hour lines added after.
            var elements = new List<ElementViewModel>
            {
                new ElementTextViewModel(location, ElementTextStyle.Bold),
                CreateAction(number, () => Call(number, tapEvent), key),
                new ElementTextViewModel(CantFindAddressStrings.LinesOpen, ElementTextStyle.Default)
            };
            // Null hours add no lines; otherwise each pair becomes one line, kept in the
            // provider's order. For example, ("Mon–Fri", "8am–6pm") shows "Mon–Fri: 8am–6pm".
            elements.AddRange((hours ?? new List<KeyValuePair<string, string>>())
                .Select(h => new ElementTextViewModel(h.Key + ": " + h.Value, ElementTextStyle.Default)));
            return CreateSection(key, elements.ToArray());
        }

        private Task Call(string number, CantFindAddressUserEventType tapEvent)
        {
            // The event is raised before dialling, so the tap is reported first.
            UserEvent?.Invoke(this, tapEvent);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = number });
            // Returns a completed task because nothing here is awaited.
            return Task.CompletedTask;
        }
    }
}
