/*
 * Rewrites the font file names in HTML so they match the naming used on the target platform.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Models;

namespace SolsaVia.Core.Extensions
{
    public static class HtmlExtensions
    {
        /// <summary>
        /// Each pair gives the Android and iOS file names for the same font.
        /// </summary>
        private static readonly IList<(string androidFontName, string iOSFontName)> FontNameMap =
            new List<(string androidFontName, string iOSFontName)>
            {
                ("sourcesanspro_light.otf", "SourceSansPro-Light.otf"),
                ("sourcesanspro_regular.otf", "SourceSansPro-Regular.otf")
            };

        /// <summary>
        /// Aggregate applies every pair in turn to the running string. On Android the iOS names are
        /// replaced with Android names, and on any other platform the replacement goes the other
        /// way. For example, "SourceSansPro-Light.otf" becomes "sourcesanspro_light.otf" on
        /// Android. Replace is case-sensitive.
        /// </summary>
        public static string AdjustFontsForPlatform(this string html, Platform platform) =>
            FontNameMap.Aggregate(html, (current, fontMap) => platform == Platform.Android
                ? current.Replace(fontMap.iOSFontName, fontMap.androidFontName)
                : current.Replace(fontMap.androidFontName, fontMap.iOSFontName));
    }
}
