using System.Collections.Generic;

namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// The insurer's descriptions of the single payment options; only its success is checked
    /// before the single payment journey starts.
    /// </summary>
    public class PaymentDescriptionsResult
    {
        public IList<PaymentDescription> PaymentDescriptions { get; set; } = new List<PaymentDescription>();
    }

    public class PaymentDescription
    {
        public string Code { get; set; }

        public string Description { get; set; }
    }
}
