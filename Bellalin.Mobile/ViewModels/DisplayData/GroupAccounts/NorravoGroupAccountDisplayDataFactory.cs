using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts
{
    /// <summary>
    /// Cards of the stored customer's Norravo group accounts.
    /// </summary>
    public class NorravoGroupAccountDisplayDataFactory : INorravoGroupAccountDisplayDataFactory
    {
        private readonly IBasicRepository<CustomerModel> _customerRepository;
        private readonly IDisplayDataCommandCreatorFactory _commandCreatorFactory;

        public NorravoGroupAccountDisplayDataFactory(IBasicRepository<CustomerModel> customerRepository,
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
            var account = GetAccounts().FirstOrDefault(a => a.SecureAccountNumber == tag || a.AccountNumber == tag);
            return account == null ? null : GetCard(account);
        }

        private IEnumerable<GroupAccount> GetAccounts()
        {
            // Blocks like the app's ProductDisplayDataFactory: called off the main thread.
            var customer = _customerRepository.Get<CustomerModel>().GetAwaiter().GetResult();
            return customer?.NorravoGroupAccounts?.Cast<GroupAccount>() ?? Enumerable.Empty<GroupAccount>();
        }

        private CardDisplayData GetCard(GroupAccount account)
        {
            var commandCreator = _commandCreatorFactory.GetDisplayDataCommandCreator(DisplayDataType.AMPNorravoGroupAccount);
            return GroupAccountCardMapper.GetDisplayData(account, commandCreator);
        }
    }
}
