namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// The analytics action tags reported from a fund allocation element: its tooltips, the fund
    /// factsheet link and, where shown, the FAQ and fund information links.
    /// </summary>
    public class FundAllocationElementActionTags
    {
        public FundAllocationElementActionTags(string unitsHeldTooltipTappedTag, string unitPriceTooltipTappedTag, string allocationTooltipTappedTag, string fundRiskLevelTooltipTappedTag, string seeFundFactsheetTappedTag, string faqTappedTag = null, string showFundInfoTappedTag = null)
        {
            UnitsHeldTooltipTappedTag = unitsHeldTooltipTappedTag;
            UnitPriceTooltipTappedTag = unitPriceTooltipTappedTag;
            AllocationTooltipTappedTag = allocationTooltipTappedTag;
            FundRiskLevelTooltipTappedTag = fundRiskLevelTooltipTappedTag;
            SeeFundFactsheetTappedTag = seeFundFactsheetTappedTag;
            FaqTappedTag = faqTappedTag;
            ShowFundInfoTappedTag = showFundInfoTappedTag;
        }

        public string UnitsHeldTooltipTappedTag { get; }

        public string UnitPriceTooltipTappedTag { get; }

        public string AllocationTooltipTappedTag { get; }

        public string FundRiskLevelTooltipTappedTag { get; }

        public string SeeFundFactsheetTappedTag { get; }

        /// <summary>Null where the element has no FAQ link.</summary>
        public string FaqTappedTag { get; }

        /// <summary>Null where the element has no fund information link.</summary>
        public string ShowFundInfoTappedTag { get; }
    }
}
