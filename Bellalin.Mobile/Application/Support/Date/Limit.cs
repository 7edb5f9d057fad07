using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.Application.Support.Date
{
    /// <summary>
    /// A limit of a health policy (e.g. the out-patient allowance or the excess): its total and how
    /// much of it has been used, when known.
    /// </summary>
    public class Limit
    {
        public LimitType LimitType { get; set; }

        public decimal? Total { get; set; }

        public decimal? Used { get; set; }
    }
}
