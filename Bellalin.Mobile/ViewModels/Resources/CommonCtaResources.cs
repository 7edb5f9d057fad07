namespace Bellalin.Mobile.ViewModels.Resources
{
    /// <summary>
    /// The framework's texts for ICommonCtaResources, from the CommonStrings string table.
    /// </summary>
    public class CommonCtaResources : ICommonCtaResources
    {
        public string Ok => CommonStrings.Ok;

        public string Cancel => CommonStrings.Cancel;

        public string Yes => CommonStrings.Yes;

        public string No => CommonStrings.No;

        public string Dismiss => CommonStrings.Dismiss;
    }
}
