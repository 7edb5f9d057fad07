/*
 * Builds async commands that dial a phone number through the confirmation dialer. Each public
 * creator picks a number and passes it to the private CreateCallCommand, which wraps one dial call
 * in a command. Most numbers are fixed strings, but a provider call looks its number up from the
 * customer's products. The number is chosen when the command is created, not when it runs, so a
 * provider command keeps the number the customer data gave at creation time.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using Bellalin.Mobile.ViewModels.Support.Products.Cards;
using SolsaVia.Core.Converter.Support;
using static Bellalin.Mobile.Application.Support.Extensions.ListExtensions;

namespace SolsaVia.Core.Commands
{
    public class CallCommandCreator : ICallCommandCreator
    {
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IPhoneNumberConverter _phoneNumberConverter;

        public CallCommandCreator(
            IConfirmationDialer confirmationDialer,
            IBasicRepository<Customer> customerRepository,
            IPhoneNumberConverter phoneNumberConverter)
        {
            _confirmationDialer = confirmationDialer;
            _customerRepository = customerRepository;
            _phoneNumberConverter = phoneNumberConverter;
        }

        /// <summary>
        /// Works out the number for the requested kind of call straight away and returns a command
        /// bound to it; policyNumber is read only in the Provider case.
        /// </summary>
        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string policyNumber)
        {
            var phoneNumberToDial = string.Empty;

            switch (phoneNumber)
            {
                case PhoneNumber.Provider:
                    // Reads the stored customer by waiting synchronously on the repository task,
                    // so the product lookup below sees the data held when the command is created.
                    var customer = _customerRepository.Get<Customer>().Result;
                    // If TrySingle finds a product whose policy number equals policyNumber, the
                    // converter supplies that product's manage-policy number; otherwise the
                    // general enquiries number is used.
                    phoneNumberToDial = customer.Products.TrySingle(out var product, p => p.PolicyNumber == policyNumber)
                        ? _phoneNumberConverter.GetManagePolicyPhoneNumber(product)
                        : PhoneNumberStrings.GeneralEnquiries;
                    break;
                case PhoneNumber.OutstandingQuery:
                    phoneNumberToDial = PhoneNumberStrings.OutstandingQueryNumber;
                    break;
                case PhoneNumber.UnpaidPremium:
                    phoneNumberToDial = PhoneNumberStrings.UnpaidPremiumNumber;
                    break;
                case PhoneNumber.SuspendedPolicyRestartCover:
                    phoneNumberToDial = PhoneNumberStrings.SuspendedPolicyRestartCoverNumber;
                    break;
            }

            return CreateCallCommand(phoneNumberToDial);
        }

        public IAsyncCommand CreateCallGroupAccountDetailCommand()
            => CreateCallCommand(PhoneNumberStrings.InvestmentPortfolioProductDetailNumber);

        public IAsyncCommand CreateCallMyMoneyAccountCommand() => CreateCallCommand(PhoneNumberStrings.MyMoneyAccountNumber);

        /// <summary>
        /// DialNumber captures phoneNumber, so each command always dials the number it was built
        /// with; the dial call itself is synchronous, so the function hands back an already
        /// completed task to fit the command's Task-returning delegate.
        /// </summary>
        private IAsyncCommand CreateCallCommand(string phoneNumber)
        {
            Task DialNumber()
            {
                _confirmationDialer.Dial(new ConfirmationDialerCallModel
                {
                    PhoneNumber = phoneNumber
                });
                return Task.CompletedTask;
            }

            return new NonMvvmCrossAsyncCommand(DialNumber, AsyncCommandExecution.SingleInstance);
        }
    }
}
