using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;

namespace SolsaVia.Core.Mappers
{
    /// <summary>
    /// Builds footer display data for a group account. It takes no arguments.
    /// </summary>
    public interface IGroupAccountFooterDisplayDataMapper
    {
        /// <summary>
        /// Generates the display data needed for a group account footer.
        /// </summary>
        /// <returns>The Footer Display Data.</returns>
        GroupAccountFooterDisplayData GetDisplayData();
    }
}
