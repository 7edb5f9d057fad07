/*
 * Shows the retirement age screen for one policy from values fetched in advance.
 * InitializePensionValues must run first. It reads the stored customer to resolve the secure
 * policy number, then fetches the retirement caveats for that number, blocking on both calls.
 * CreateElementSections reads the two stored fields to choose the age and date rows, and it passes
 * the secure number to each of its actions.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using static SolsaVia.Core.ViewModels.Pensions.Operations.PensionElements;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The retirement age screen of the in-app journey (registered as
    /// "NativeYourRetirementAgeOperation"): the age selected now and its date, the change that opens
    /// the in-app form, then the forecaster and the call for advice.
    /// </summary>
    public class NativeYourRetirementAgeOperation : IYourRetirementAgeOperation
    {
        public const string RegistrationName = "NativeYourRetirementAgeOperation";

        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IPensionDetailsDataBehavior _pensionDetailsDataBehavior;
        /// <summary>
        /// Null until InitializePensionValues runs; actions built before that receive null.
        /// </summary>
        private string _securePolicyNumber;
        private RetirementCaveatsResult _retirementAge;

        public NativeYourRetirementAgeOperation(IBasicRepository<Customer> customerRepository, IPensionDetailsDataBehavior pensionDetailsDataBehavior)
        {
            _customerRepository = customerRepository;
            _pensionDetailsDataBehavior = pensionDetailsDataBehavior;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public void InitializePensionValues(string policyNumber)
        {
            // Blocks the calling thread until the stored customer is read. A missing customer or
            // product leaves product null.
            var product = _customerRepository.Get<Customer>().GetAwaiter().GetResult()?.GetProduct(policyNumber);
            // Falls back to the number given when no product is found, so the caveats lookup and
            // the actions still receive a policy number.
            _securePolicyNumber = product?.SecurePolicyNumber ?? policyNumber;
            _retirementAge = _pensionDetailsDataBehavior.GetRetirementCaveats(_securePolicyNumber).GetAwaiter().GetResult().ResultData;
        }

        public IList<ElementSectionViewModel> CreateElementSections(YourRetirementAgeOperationModel model)
        {
            // Copied to a local so that the action lambdas keep this build's number, even if
            // InitializePensionValues later runs again for another policy.
            var secure = _securePolicyNumber;
            // Null when no caveats were fetched or when they carry no age.
            var age = _retirementAge?.RetirementAge;
            // With no age, the unavailable text takes the place of the age row. The date row
            // depends only on RetirementDate, so a date can show without an age. The date is
            // written as the day, the full month name and a four-digit year in the current
            // culture. Section drops the null entries.
            return new List<ElementSectionViewModel>
            {
                Section(0, new ElementViewModel[]
                {
                    new ElementTextViewModel(PensionPlanningStrings.SelectedRetirementAgeHeader, ElementTextStyle.Heading1),
                    age == null ? new ElementTextViewModel(PensionPlanningStrings.RetirementAgeUnavailable, ElementTextStyle.Body) : null,
                    age == null ? null : Row(PensionPlanningStrings.RetirementAgeLabel, age.ToString(), null),
                    _retirementAge?.RetirementDate == null ? null : Row(PensionPlanningStrings.RetirementDateLabel, _retirementAge.RetirementDate.Value.ToString("d MMMM yyyy"), null),
                    Action(PensionPlanningStrings.ChangeRetirementAge, () => model.ChangeRetirementAgeAction(secure))
                }),
                Section(1, new ElementViewModel[]
                {
                    Action(PensionPlanningStrings.RetirementForecaster, () => model.RetirementForecasterAction(secure)),
                    Action(PensionPlanningStrings.RetirementAgeCallUs, () => model.CallUsAction(secure))
                })
            };
        }
    }
}
