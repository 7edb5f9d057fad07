/*
 * Exposes the name, date of birth and postcode collected by this registration step, plus a
 * settable inline error for the postcode field.
 */
using System;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public interface IRegistrationTellUsAboutYourselfOperation : IElementSectionViewModelOperation<RegistrationOperationModel>
    {
        string FirstName { get; }

        string LastName { get; }

        DateTime DateOfBirth { get; }

        string Postcode { get; }

        // Inline error under the postcode field; null clears it.
        string PostcodeErrorText { get; set; }
    }
}
