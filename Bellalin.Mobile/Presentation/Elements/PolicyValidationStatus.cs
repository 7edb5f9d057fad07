using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    public enum PolicyValidationStatus
    {
        AlreadyRegistered,
        NoNetworkConnection,
        PolicySuppressed,
        Success,
        ValidationError,
    }
}
