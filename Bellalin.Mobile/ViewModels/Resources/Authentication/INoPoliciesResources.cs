/*
 * Texts for a user with no policies: a contact format and a number.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Authentication
{
    public interface INoPoliciesResources
    {
        string NoPoliciesContactUsFormat { get; }

        string NoPoliciesNumber { get; }
    }
}
