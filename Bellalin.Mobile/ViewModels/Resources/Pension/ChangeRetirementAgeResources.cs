namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    /// <summary>
    /// The framework's texts for IChangeRetirementAgeResources, from the ChangeRetirementAgeResourcesStrings string table.
    /// </summary>
    public class ChangeRetirementAgeResources : IChangeRetirementAgeResources
    {
        public string ExitConfirmationTitle => ChangeRetirementAgeResourcesStrings.ExitConfirmationTitle;

        public string ExitConfirmationText => ChangeRetirementAgeResourcesStrings.ExitConfirmationText;
    }
}
