/*
 * Outcomes of a DPA unlock, in the app or through a web journey, including whether the user is
 * logged out afterwards.
 */
using System;

namespace Bellalin.Mobile.Models.Authentication
{
    public enum DpaUnlockResult
    {
        FAILED_DPA_UNLOCK,
        SUCCESSFUL_DPA_UNLOCK_AND_LOG_OUT,
        SUCCESSFUL_DPA_UNLOCK_NO_LOG_OUT,
        WebJourneyUnlockFailureMissingUserId,
        WebJourneyUnlockFailureUnknownUserId,
        WebJourneyUnlockSuccess,
    }
}
