using Bellalin.Mobile.Models;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// The main policy holder named on a saved quote.
    /// </summary>
    public class PrincipalPolicyHolder
    {
        public string FullName { get; set; }

        public Address Address { get; set; }
    }
}
