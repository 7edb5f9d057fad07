/*
 * Two identity document kinds: a driver's licence and a passport.
 */
using System;

namespace Bellalin.Mobile.Behaviors.Authentication.Verification
{
    public enum PhotoVerificationDocumentType
    {
        DriversLicense,
        Passport,
    }
}
