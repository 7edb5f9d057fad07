/*
 * Outcomes of a DPA check, from a redirect through failure to success.
 */
using System;

namespace Bellalin.Mobile.Models.Authentication
{
    public enum DpaCheckResult
    {
        DoRedirect,
        Forced,
        VerificationFailed,
        VerificationFailedApi,
        VerificationSucceeded,
    }
}
