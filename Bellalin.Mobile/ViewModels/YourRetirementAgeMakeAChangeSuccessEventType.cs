/*
 * Events from the retirement age change success step; CloseTapped is its only member.
 */
using System;

namespace Bellalin.Mobile.ViewModels
{
    public enum YourRetirementAgeMakeAChangeSuccessEventType
    {
        CloseTapped,
    }
}
