/*
 * Two-step verification setting; Active is the default zero value.
 */
using System;

namespace Bellalin.Mobile.Models.Verification
{
    public enum MfaPreference
    {
        Active,
        Skipped,
    }
}
