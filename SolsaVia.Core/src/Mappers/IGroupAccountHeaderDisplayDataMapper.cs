using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;

namespace SolsaVia.Core.Mappers
{
    /// <summary>
    /// Builds header display data from the given group account.
    /// </summary>
    public interface IGroupAccountHeaderDisplayDataMapper
    {
        /// <summary>
        /// Generates the display data needed for a header.
        /// </summary>
        /// <param name="groupAccount">The group account.</param>
        /// <returns>The Header Display Data.</returns>
        GroupAccountHeaderDisplayData GetDisplayData(GroupAccount groupAccount);
    }
}
