using System.Collections.Generic;
using Bellalin.Mobile.ViewModels.Navigation;

namespace Bellalin.Mobile.Application.Support.Extensions
{
    /// <summary>
    /// Navigation data travels between screens as a string dictionary (NavigationDataEncoder).
    /// </summary>
    public static class NavigationDataExtensions
    {
        public static IDictionary<string, string> EncodeIntoDictionary(this object navigationData)
            => NavigationDataEncoder.Encode(navigationData);

        public static T DecodeFromDictionary<T>(this IDictionary<string, string> navigationData)
            => NavigationDataEncoder.Decode<T>(navigationData);
    }
}
