/*
 * Implements the paperless preferences texts by reading each one from the static
 * PaperlessPreferencesResourcesStrings table on every get, with nothing cached. The five
 * properties match the interface one for one, so a text added to the interface needs a matching
 * getter here and an entry in the table.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Preferences
{
    /// <summary>
    /// The framework's texts for IPaperlessPreferencesResources, from the PaperlessPreferencesResourcesStrings string table.
    /// </summary>
    public class PaperlessPreferencesResources : IPaperlessPreferencesResources
    {
        public string LoadingPreferencesText => PaperlessPreferencesResourcesStrings.LoadingPreferencesText;

        public string SavingPreferencesText => PaperlessPreferencesResourcesStrings.SavingPreferencesText;

        public string PaperlessPreferencesUpdatedSuccessMessage => PaperlessPreferencesResourcesStrings.PaperlessPreferencesUpdatedSuccessMessage;

        public string PaperlessPreferencesUpdateErrorMessage => PaperlessPreferencesResourcesStrings.PaperlessPreferencesUpdateErrorMessage;

        public string TryOnline => PaperlessPreferencesResourcesStrings.TryOnline;
    }
}
