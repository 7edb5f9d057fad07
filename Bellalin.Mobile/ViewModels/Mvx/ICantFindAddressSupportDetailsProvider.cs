using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// The numbers and opening hours shown on the "can't find your address" screen: a primary
    /// (UK) and a secondary (overseas) line, each with its day and hours pairs.
    /// </summary>
    public interface ICantFindAddressSupportDetailsProvider
    {
        string PrimarySupportLocationText { get; }

        string SecondarySupportLocationText { get; }

        string PrimarySupportPhoneNumber { get; }

        string SecondarySupportPhoneNumber { get; }

        IList<KeyValuePair<string, string>> PrimaryOpenDatesAndTimes { get; }

        IList<KeyValuePair<string, string>> SecondaryOpenDatesAndTimes { get; }
    }
}
