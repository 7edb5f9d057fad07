/*
 * Builds the two element sections of the transfer-in screen for one policy: fixed text, then the
 * two buttons. It reads the customer from the repository, blocking on the call, finds the product
 * by the model's policy number, and treats it as a pension only when it is a PensionProduct. Both
 * buttons use the pension's secure policy number, and the transfer button also passes whether the
 * pension has any payments, so the model's callbacks choose where to go. When no pension or no
 * secure number is found, both buttons are null.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using static SolsaVia.Core.ViewModels.Pensions.Operations.PensionElements;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The transfer-in screen (registered as "TransferPensionFundOperation"): why and how to bring
    /// another pension into this one, the button that starts the transfer online and the link to
    /// read about transferring. A pension that takes regular payments can take a transfer in
    /// online; for another one the button leads to the page that explains the other ways.
    /// </summary>
    public class TransferPensionFundOperation : IElementSectionViewModelOperation<TransferPensionFundOperationModel>
    {
        /// <summary>
        /// The name this operation is registered under; the two keys below identify its content and
        /// actions sections.
        /// </summary>
        public const string RegistrationName = "TransferPensionFundOperation";
        public const string ContentSectionKey = "TransferPensionFundContent";
        public const string ActionsSectionKey = "TransferPensionFundActions";

        private readonly IBasicRepository<Customer> _customerRepository;

        public TransferPensionFundOperation(IBasicRepository<Customer> customerRepository)
        {
            _customerRepository = customerRepository;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(TransferPensionFundOperationModel model)
        {
            // Blocks on the repository's task until the customer is loaded; the as cast gives null
            // for a product that is not a PensionProduct, and the ?. gives null when there is no
            // customer.
            var pension = _customerRepository.Get<Customer>().GetAwaiter().GetResult()?.GetProduct(model.PolicyNumber) as PensionProduct;
            var secureNumber = pension?.SecurePolicyNumber;
            // The == true turns a missing pension or a null payment list into false. Example: a
            // pension with one payment gives true; an empty list gives false.
            var eligible = pension?.Payments?.Any() == true;
            return new List<ElementSectionViewModel>
            {
                Section(ContentSectionKey, new ElementViewModel[]
                {
                    new ElementTextViewModel(PensionScreenStrings.TransferInHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(PensionScreenStrings.TransferInBody, ElementTextStyle.Body),
                    new ElementTextViewModel(PensionScreenStrings.TransferInCheck, ElementTextStyle.Body)
                }),
                Section(ActionsSectionKey, new ElementViewModel[]
                {
                    secureNumber == null ? null : new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => model.TransferPensionInAction(secureNumber, eligible), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                        CallToActionStyleType.Primary, PensionScreenStrings.TransferInAction) { DataContext = "TransferPensionIn" },
                    secureNumber == null ? null : new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => model.EducationalContentAction(secureNumber), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                        CallToActionStyleType.Link, PensionScreenStrings.TransferInLearnMore) { DataContext = "EducationalContent" }
                })
            };
        }
    }
}
