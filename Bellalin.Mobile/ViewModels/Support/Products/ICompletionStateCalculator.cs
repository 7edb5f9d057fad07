using System;
using Bellalin.Mobile.Application.Support.Configuration.Models;

namespace Bellalin.Mobile.ViewModels.Support.Products
{
    public interface ICompletionStateCalculator
    {
        /// <summary>
        /// Where the customer stands against the MyDrive milestones, given what they have driven
        /// and the last day that counts (none: no limit).
        /// </summary>
        CompletionState GetCompletionState(double milesDriven, int daysCompleted, DateTime today, DateTime? mileageCutoff);
    }
}
