/*
 * Actions a retirement age change event can report: CallUs or Submit.
 */
using System;

namespace Bellalin.Mobile.ViewModels
{
    public enum YourRetirementAgeMakeAChangeEventType
    {
        CallUs,
        Submit,
    }
}
