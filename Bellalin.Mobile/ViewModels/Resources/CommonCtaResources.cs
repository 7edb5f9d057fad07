namespace Bellalin.Mobile.ViewModels.Resources
{
    /// <summary>
    /// The framework's texts for ICommonCtaResources, from the CommonCtaResourcesStrings string table.
    /// </summary>
    public class CommonCtaResources : ICommonCtaResources
    {
        public string Ok => CommonCtaResourcesStrings.Ok;

        public string Cancel => CommonCtaResourcesStrings.Cancel;

        public string Yes => CommonCtaResourcesStrings.Yes;

        public string No => CommonCtaResourcesStrings.No;

        public string Dismiss => CommonCtaResourcesStrings.Dismiss;
    }
}
