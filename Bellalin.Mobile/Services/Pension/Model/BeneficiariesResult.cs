/*
 * Wraps the beneficiary list, both as read from the route and as sent to it.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Services.Pension.Model
{
    public class BeneficiariesResult
    {
        public IList<Beneficiary> Beneficiaries { get; set; }
    }
}
