/*
 * Narrows the shared group account card factory to Norravo accounts by overriding two members: the
 * card type and the list of accounts read from the stored customer. Both constructor dependencies
 * go straight to the base class.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts
{
    /// <summary>
    /// Cards of the stored customer's Norravo group accounts.
    /// </summary>
    public class NorravoGroupAccountDisplayDataFactory : GroupAccountDisplayDataFactory, INorravoGroupAccountDisplayDataFactory
    {
        public NorravoGroupAccountDisplayDataFactory(IBasicRepository<CustomerModel> customerRepository,
            IDisplayDataCommandCreatorFactory commandCreatorFactory)
            : base(customerRepository, commandCreatorFactory)
        {
        }

        protected override DisplayDataType CardType => DisplayDataType.AMPNorravoGroupAccount;

        /// <summary>
        /// Returns the customer's collection as stored, with no filtering or null check of its own.
        /// </summary>
        protected override IEnumerable<GroupAccount> GetAccounts(CustomerModel customer) => customer.NorravoGroupAccounts;
    }
}
