/*
 * Phone lines a call command can target, such as Provider or OutstandingQuery.
 */
using System;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public enum PhoneNumber
    {
        Chat,
        General,
        OutstandingQuery,
        Provider,
        SuspendedPolicyRestartCover,
        UnpaidPremium,
    }
}
