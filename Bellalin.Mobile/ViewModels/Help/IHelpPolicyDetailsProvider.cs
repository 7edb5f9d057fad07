using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Help
{
    /// <summary>
    /// What a policy help screen shows when the policy has no contact details of its own: texts,
    /// the default number and opening hours, and what the description's link does.
    /// </summary>
    public interface IHelpPolicyDetailsProvider
    {
        string Title { get; }

        string SubTitle { get; }

        string Description { get; }

        string DescriptionCommandText { get; }

        Func<Task> DescriptionCommand { get; }

        string DefaultNumber { get; }

        IList<BusinessHours> DefaultOpenHours { get; }
    }
}
