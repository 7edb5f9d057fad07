using System.Collections.Generic;
using Bellalin.Mobile.ViewModels.Help;

namespace Bellalin.Mobile.Behaviors.Support
{
    /// <summary>
    /// Who to call about a policy and when the lines are open.
    /// </summary>
    public class PolicySupportResult
    {
        public string PhoneNumber { get; set; }

        public IList<BusinessHours> SupportTimes { get; set; } = new List<BusinessHours>();
    }
}
