using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;

namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// A product held through a group (workplace or platform) account.
    /// </summary>
    public class GroupProduct : Product
    {
        /// <summary>
        /// The platform's id for the product, used in its web pages.
        /// </summary>
        public string SystemId { get; set; }

        /// <summary>
        /// The group account the product is held in.
        /// </summary>
        public string AccountNumber { get; set; }

        public GroupStatus Status { get; set; }
    }
}
