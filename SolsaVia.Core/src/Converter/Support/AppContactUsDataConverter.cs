/*
 * Supplies the app's section titles and the product type names that the base contact-us converter
 * groups into insurance, retirement and investment sections. The type lists are plain strings, so
 * they must match product type names exactly. Each expression-bodied property builds a fresh list
 * on every read, so changes a caller makes to a returned list do not persist.
 */
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.ViewModels.Support.Products.Converters;
using System.Collections.Generic;

namespace SolsaVia.Core.Converter.Support
{
    public class AppContactUsDataConverter : ContactUsDataConverter
	{
		protected override string InsuranceSectionTitle
		{
			get { return SupportStrings.InsuranceSectionTitle; }
		}

		protected override string RetirementSectionTitle
		{
			get { return SupportStrings.RetirementSectionTitle; }
		}

		protected override string InvestmentSectionTitle
		{
			get { return SupportStrings.InvestmentSectionTitle; }
		}

        /// <summary>
        /// A product type missing from all three lists is named by none of the groupings, so a new
        /// type has to be added to one of them here.
        /// </summary>
        protected override IList<string> InsuranceProductTypes => new List<string> { "Motor", "Home", "Travel", "LifeProtection", "Protection", "HealthcareProtection", "CorporateMedicalInsurance", "IncomeProtection", "PrivateMedicalInsurance", "FamilyPersonalAccident", "AccidentalDeath", "AccidentalPermanentInjury", "HospitalCashPlan", "TotsToTeens", "FamilyProtection", "Pet", "DistinctMotor", "DistinctHome", "Motorcycle", "Breakdown", "HomeRepair" };

        protected override IList<string> RetirementProductTypes => new List<string> { "Pension", "IncomeDrawdown", "EquityRelease", "Annuity" };

        protected override IList<string> InvestmentProductTypes => new List<string> { "InvestmentBond" };

        public AppContactUsDataConverter(ISupportItemTitleConverter productTitleConverter) : base(productTitleConverter)
	 	{
		}
	}
}
