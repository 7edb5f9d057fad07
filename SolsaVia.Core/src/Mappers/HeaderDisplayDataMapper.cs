/*
 * Builds the home header: a greeting personalised with the stored customer's first name, a
 * subtitle that depends on whether there are new messages, a dynamic header type and a fixed
 * priority.
 */
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.StringResources;
using HeaderType = Bellalin.Mobile.ViewModels.DisplayData.HeaderType;
using Customer = Bellalin.Mobile.Models.Customer.Customer;

namespace SolsaVia.Core.Mappers
{
    public class HeaderDisplayDataMapper : IHeaderDisplayDataMapper
    {
        public HeaderDisplayDataMapper(IBasicRepository<Customer> customerRepository,
            IPersonalizedGreetingProvider personalizedGreetingProvider)
        {
            _customerRepository = customerRepository;
            _personalizedGreetingProvider = personalizedGreetingProvider;
        }

        public HeaderDisplayData GetDisplayData(bool hasNewMessages = false)
        {
            // Waits synchronously for the repository task; GetAwaiter().GetResult() rethrows the
            // task's own exception rather than an AggregateException.
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            // A missing customer, profile or name gives a null first name, which is passed to the
            // greeting provider unchanged.
            var firstName = customer?.Profile?.Name?.FirstName;
            var personalizedGreeting = _personalizedGreetingProvider.GetPersonalizedGreeting(firstName);
            var subtitle = hasNewMessages ? HomeStrings.SubheaderNewMessages : HomeStrings.SubheaderNoNewMessages;
            // Tier and TierScore are both fixed at 1000.
            return new HeaderDisplayData
            {
                Title = personalizedGreeting,
                Subtitle = subtitle,
                HeaderType = HeaderType.Dynamic,
                Tier = new DisplayDataPriority {Tier = 1000, TierScore = 1000 }
            };
        }

        #region Fields

        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IPersonalizedGreetingProvider _personalizedGreetingProvider;

        #endregion
    }
}
