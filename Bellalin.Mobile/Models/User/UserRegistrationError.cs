/*
 * Registration failure reasons; AccountLocked is zero, so an unset value reads as AccountLocked.
 */
using System;

namespace Bellalin.Mobile.Models.User
{
    public enum UserRegistrationError
    {
        AccountLocked,
        DateOfBirthMismatch,
        EmailAlreadyUsed,
        InvalidEmail,
        NetworkError,
        PortcullisDetected,
    }
}
