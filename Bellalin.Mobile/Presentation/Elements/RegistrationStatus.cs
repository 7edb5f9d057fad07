using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    public enum RegistrationStatus
    {
        CommsFailure,
        DetailsInvalid,
        InvalidPostcode,
        PortcullisDetected,
        Successful,
    }
}
