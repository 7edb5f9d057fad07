using System.Collections.Generic;

namespace Bellalin.Mobile.Models.NewBusinessQuotes
{
    public class HomeNewBusinessQuote : NewBusinessQuote
    {
        /// <summary>
        /// The covers quoted, as the insurer's codes (buildings and/or contents).
        /// </summary>
        public IList<string> BuildingContents { get; set; } = new List<string>();

        public decimal? Excess { get; set; }

        public decimal? SubsidenceExcess { get; set; }

        public decimal? EscapeOfWaterExcess { get; set; }
    }
}
