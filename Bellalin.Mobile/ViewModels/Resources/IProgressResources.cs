/*
 * Exposes one text, the message for a first loading state.
 */
namespace Bellalin.Mobile.ViewModels.Resources
{
    public interface IProgressResources
    {
        string FirstLoadingMessage { get; }
    }
}
