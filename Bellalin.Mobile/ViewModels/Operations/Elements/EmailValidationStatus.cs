/*
 * Lists the outcomes an e-mail address check can report.
 */
namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    public enum EmailValidationStatus
    {
        Valid,
        EmailInvalid,
        InUse,
        CommsFailure,
        PortcullisDetected
    }
}
