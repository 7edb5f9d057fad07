/*
 * Loads a policy's beneficiaries and the beneficiary forms' choice lists from the pension service,
 * and turns the beneficiaries into three element sections. Policy calls use the secure policy
 * number from the customer's product, falling back to the number given. InitializePensionValues
 * should run before CreateElementSections: until it succeeds Beneficiaries is empty and the screen
 * shows the no-beneficiaries text. InitializeFormValues fills Countries, Titles and Relationships,
 * which are null until then.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using static SolsaVia.Core.ViewModels.Pensions.Operations.PensionElements;
using CorePensionStrings = SolsaVia.Core.StringResources.PensionStrings;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The beneficiaries screen: the people nominated now, each with their relationship and share
    /// (or why to nominate when there are none), the button that manages them and the two
    /// explanations. The forms' lists (titles, relationships, countries) are loaded when the
    /// customer starts to manage them.
    /// </summary>
    public class YourBeneficiariesOperation : IYourBeneficiariesOperation
    {
        private readonly IPensionService _pensionService;
        private readonly IBasicRepository<Customer> _customerRepository;
        /// <summary>
        /// Null until InitializeFormValues has run; the three dictionary properties read through it
        /// and are null until then.
        /// </summary>
        private BeneficiaryFormValuesResult _formValues;

        public YourBeneficiariesOperation(IPensionService pensionService, IBasicRepository<Customer> customerRepository)
        {
            _pensionService = pensionService;
            _customerRepository = customerRepository;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        /// <summary>
        /// Starts as an empty list, so building sections before loading shows the no-beneficiaries
        /// content rather than failing.
        /// </summary>
        public IList<Beneficiary> Beneficiaries { get; private set; } = new List<Beneficiary>();

        public IDictionary<string, string> Countries => _formValues?.Countries;

        public IDictionary<string, string> Titles => _formValues?.Titles;

        public IDictionary<string, string> Relationships => _formValues?.Relationships;

        /// <summary>
        /// The policy number is not used; every policy gets the same title.
        /// </summary>
        public string GetTitle(string policyNumber) => CorePensionStrings.YourBeneficiariesTitle;

        public async Task<bool> InitializePensionValues(string policyNumber)
        {
            var result = await _pensionService.GetBeneficiaries(await SecureNumber(policyNumber));
            // On an error the method returns false and keeps the list it had before.
            if (result.Error != null)
            {
                return false;
            }

            // A successful call with no data gives an empty list, which leads to the
            // no-beneficiaries content.
            Beneficiaries = result.ResultData?.Beneficiaries ?? new List<Beneficiary>();
            return true;
        }

        /// <summary>
        /// The policy number is not used; the lists are asked for without it.
        /// </summary>
        public async Task<bool> InitializeFormValues(string policyNumber)
        {
            var result = await _pensionService.GetBeneficiaryFormValues();
            // The data is stored even when the result carries an error, but the method then
            // reports false.
            _formValues = result.ResultData;
            return result.Error == null;
        }

        public IList<ElementSectionViewModel> CreateElementSections(YourBeneficiariesOperationModel model)
        {
            // Blocks on the customer lookup; the secure number found here is captured by the
            // manage button below.
            var secure = SecureNumber(model.PolicyNumber).GetAwaiter().GetResult();
            var list = new List<ElementViewModel>();
            if (Beneficiaries.Count == 0)
            {
                list.Add(new ElementTextViewModel(CorePensionStrings.YourBeneficiariesNoBeneficiariesSubheader, ElementTextStyle.Heading1));
                list.Add(new ElementTextViewModel(CorePensionStrings.YourBeneficiariesNoBeneficiariesParaOne, ElementTextStyle.Body));
                list.Add(new ElementTextViewModel(CorePensionStrings.YourBeneficiariesNoBeneficiariesParaTwo, ElementTextStyle.Body));
            }
            else
            {
                // Exactly one beneficiary gets the singular subheader; two or more get the plural
                // one.
                list.Add(new ElementTextViewModel(Beneficiaries.Count == 1 ? CorePensionStrings.YourBeneficiarySubheader : CorePensionStrings.YourBeneficiariesSubheaderFormat, ElementTextStyle.Heading1));
                foreach (var beneficiary in Beneficiaries)
                {
                    // Each beneficiary shows as a bold name joined by a space, then relationship
                    // and share rows, e.g. three rows per person.
                    list.Add(new ElementTextViewModel(beneficiary.FirstName + " " + beneficiary.LastName, ElementTextStyle.SubtitleBold));
                    list.Add(Row(CorePensionStrings.YourBeneficiariesRelationshipText, beneficiary.Relationship, null));
                    // The share is shown through the percentage format string.
                    list.Add(Row(CorePensionStrings.YourBeneficiariesPercentageText, string.Format(PensionScreenStrings.PercentageFormat, beneficiary.Percentage), null));
                }
            }

            // The sections are keyed 0 to 2: the beneficiaries, then the manage button, then the
            // two explanation links.
            return new List<ElementSectionViewModel>
            {
                Section(0, list),
                Section(1, new ElementViewModel[]
                {
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => model.YourBeneficiariesManageBeneficiariesAction(secure), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting), CallToActionStyleType.Primary, PensionPlanningStrings.ManageYourBeneficiaries) { DataContext = "ManageBeneficiaries" }
                }),
                Section(2, new ElementViewModel[]
                {
                    Action(PensionStrings.PowersOfDiscretionTitle, model.PowerOfDiscretionAction),
                    Action(PensionStrings.TrustFormsTitle, model.WhatHappensAction)
                })
            };
        }

        /// <summary>
        /// Falls back to the given policy number when there is no customer, no matching product or
        /// no secure number.
        /// </summary>
        private async Task<string> SecureNumber(string policyNumber) =>
            (await _customerRepository.Get<Customer>().ConfigureAwait(false))?.GetProduct(policyNumber)?.SecurePolicyNumber ?? policyNumber;
    }
}
