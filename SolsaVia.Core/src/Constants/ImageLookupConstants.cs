/*
 * Holds image lookup keys: six icon names that share the icon_ prefix, and one image path.
 */
namespace SolsaVia.Core.Constants
{
    public static class ImageLookupConstants
    {
        public const string Summary = "icon_summary";

        public const string Offers = "icon_offers";

        public const string Profile = "icon_profile";

        public const string Help = "icon_help";

        public const string More = "icon_more";

        public const string IconPositiveTick = "icon_positive_tick";

        /// <summary>
        /// Unlike the icon names, this value is a path that starts with a slash and ends in .png.
        /// </summary>
        public const string PensionGuidanceCallButtonImage = "/shared/mobile/solsavia/illustration/pension-guidance.png";
    }
}
