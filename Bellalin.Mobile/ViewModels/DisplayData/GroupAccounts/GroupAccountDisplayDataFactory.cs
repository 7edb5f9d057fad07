/*
 * Produces cards for the stored customer's group accounts: either all of them, or the single
 * account that matches a tag. Each request reads the customer synchronously from the repository
 * and filters the accounts through the overridable GetAccounts. Each account is then mapped with
 * GroupAccountCardMapper, using a command creator chosen by the overridable CardType. A subclass
 * can override both members to serve another kind of account.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts
{
    /// <summary>
    /// Cards of the stored customer's group accounts (Norravo ones have their own factory, which
    /// picks its own accounts and card type).
    /// </summary>
    public class GroupAccountDisplayDataFactory : IGroupAccountDisplayDataFactory
    {
        private readonly IBasicRepository<CustomerModel> _customerRepository;
        private readonly IDisplayDataCommandCreatorFactory _commandCreatorFactory;

        public GroupAccountDisplayDataFactory(IBasicRepository<CustomerModel> customerRepository,
            IDisplayDataCommandCreatorFactory commandCreatorFactory)
        {
            _customerRepository = customerRepository;
            _commandCreatorFactory = commandCreatorFactory;
        }

        public IList<CardDisplayData> GetDisplayData()
        {
            return GetAccounts().Select(GetCard).ToList();
        }

        public CardDisplayData GetDisplayData(string tag)
        {
            // A tag matches either the secure or the plain account number. The first match wins,
            // and no match returns null.
            var account = GetAccounts().FirstOrDefault(a => a.SecureAccountNumber == tag || a.AccountNumber == tag);
            return account == null ? null : GetCard(account);
        }

        protected virtual DisplayDataType CardType => DisplayDataType.AMPGroupAccount;

        /// <summary>
        /// By default this leaves out NorravoGroupAccount instances. It yields null when the
        /// customer has no group account list.
        /// </summary>
        protected virtual IEnumerable<GroupAccount> GetAccounts(CustomerModel customer) =>
            customer.GroupAccounts?.Cast<GroupAccount>().Where(a => !(a is NorravoGroupAccount));

        private IEnumerable<GroupAccount> GetAccounts()
        {
            // Blocks like the app's ProductDisplayDataFactory: called off the main thread.
            var customer = _customerRepository.Get<CustomerModel>().GetAwaiter().GetResult();
            // A missing customer and a null account list both become an empty sequence, so callers
            // get an empty list rather than an exception.
            return (customer == null ? null : GetAccounts(customer)) ?? Enumerable.Empty<GroupAccount>();
        }

        private CardDisplayData GetCard(GroupAccount account)
        {
            // The creator is fetched for each card and may be null; a card built with a null
            // creator has no tap command and no buttons.
            var commandCreator = _commandCreatorFactory.GetDisplayDataCommandCreator(CardType);
            return GroupAccountCardMapper.GetDisplayData(account, commandCreator);
        }
    }
}
