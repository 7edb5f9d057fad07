/*
 * Outcomes of checking a registration code; AlreadyRegistered is zero, so it is the default.
 */
using System;

namespace Bellalin.Mobile.Models.User
{
    public enum UserRegistrationCodeValidationStatus
    {
        AlreadyRegistered,
        Connectivity,
        Expired,
        Invalid,
        NoNetwork,
        Portcullis,
        Used,
        Valid,
    }
}
