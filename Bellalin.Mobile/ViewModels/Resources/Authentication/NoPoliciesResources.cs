namespace Bellalin.Mobile.ViewModels.Resources.Authentication
{
    /// <summary>
    /// The framework's texts for INoPoliciesResources, from the NoPoliciesResourcesStrings string table.
    /// </summary>
    public class NoPoliciesResources : INoPoliciesResources
    {
        public string NoPoliciesContactUsFormat => NoPoliciesResourcesStrings.NoPoliciesContactUsFormat;

        public string NoPoliciesNumber => NoPoliciesResourcesStrings.NoPoliciesNumber;
    }
}
