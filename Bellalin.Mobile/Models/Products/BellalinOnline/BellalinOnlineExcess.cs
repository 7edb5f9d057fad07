/*
 * Holds an online motor policy's excess amounts as plain decimals, so any amount not set reads as
 * 0, not missing. TotalExcess is stored like the others rather than computed from them.
 */
namespace Bellalin.Mobile.Models.Products.BellalinOnline
{
    public class BellalinOnlineExcess
    {
        public decimal VoluntaryExcess { get; set; }

        public decimal CompulsoryExcess { get; set; }

        public decimal TotalExcess { get; set; }

        public decimal YoungDriverExcess { get; set; }

        public decimal CarTypeExcess { get; set; }

        public decimal NonApprovedRepairerExcess { get; set; }

        public decimal WindscreenRepairExcess { get; set; }

        public decimal WindscreenReplacementExcess { get; set; }

        public decimal NonApprovedWindScreenRepairExcess { get; set; }

        public decimal NonApprovedWindscreenReplacementExcess { get; set; }
    }
}
