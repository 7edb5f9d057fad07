/*
 * Declares the read-only texts for loading and saving paperless preferences, their success and
 * error messages, and a try-online text.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Preferences
{
    public interface IPaperlessPreferencesResources
    {
        string LoadingPreferencesText { get; }

        string SavingPreferencesText { get; }

        string PaperlessPreferencesUpdatedSuccessMessage { get; }

        string PaperlessPreferencesUpdateErrorMessage { get; }

        string TryOnline { get; }
    }
}
