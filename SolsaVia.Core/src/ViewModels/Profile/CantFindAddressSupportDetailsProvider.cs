/*
 * Supplies two support locations, their phone numbers and a shared weekly opening-hours table,
 * with every value taken from string resource classes. The table is built once in the constructor,
 * and the other properties read their resource strings each time they are accessed.
 */
using System.Collections.Generic;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Profile.Help;
using Bellalin.Mobile.ViewModels.Resources.Profile;
using SolsaVia.Core.StringResources;
using CommonStrings = Bellalin.Mobile.ViewModels.Mvx.CommonStrings;

namespace SolsaVia.Core.ViewModels.Profile
{
    public class CantFindAddressSupportDetailsProvider : ICantFindAddressSupportDetailsProvider
    {
        public CantFindAddressSupportDetailsProvider()
        {
            // Each pair maps a day range to what is shown for it: weekdays to the opening-hours
            // string, and Saturday and Sunday each to the closed string.
            var sharedOpenDates = new List<KeyValuePair<string, string>>
            {
                // Mon - Fri
                new KeyValuePair<string, string>(CommonStrings.MondayToFriday, CantFindAddressStrings.OpeningHours),

                // Sat
                new KeyValuePair<string, string>(CommonStrings.Saturday, CommonStrings.Closed),

                // Sun
                new KeyValuePair<string, string>(CommonStrings.Sunday, CommonStrings.Closed),
            };

            // Both properties point to the same list instance, so a change made through one is
            // also seen through the other.
            PrimaryOpenDatesAndTimes = sharedOpenDates;
            SecondaryOpenDatesAndTimes = sharedOpenDates;
        }

        public string PrimarySupportLocationText => SupportStrings.Uk;
        public string SecondarySupportLocationText => SupportStrings.Overseas;

        public string PrimarySupportPhoneNumber => PhoneNumberStrings.CantFindAddressUk;
        public string SecondarySupportPhoneNumber => PhoneNumberStrings.CantFindAddressOverseas;

        public IList<KeyValuePair<string, string>> PrimaryOpenDatesAndTimes { get; }
        public IList<KeyValuePair<string, string>> SecondaryOpenDatesAndTimes { get; }
    }
}
