/*
 * Chooses the phone number shown for managing a policy. Two type checks run first: a renewable
 * insurance product in its Bellalin Plus variant, then a protection product of type LifeOnly or
 * LifeCover. After those, the product's type string is looked up in a fixed table, and anything
 * not found falls back to the general enquiries number. The order matters, because a product that
 * matches an earlier check never reaches the table.
 */
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Support.Products.Cards;
using System.Collections.Generic;

namespace SolsaVia.Core.Converter.Support
{
    public class PhoneNumberConverter : IPhoneNumberConverter
    {
        public string GetManagePolicyPhoneNumber(Product product)
        {
            if (IsBellalinPlusProduct(product))
                return PhoneNumberStrings.BellalinPlusManagePolicyNumber;

            if (IsAlpsLifeInsuranceProduct(product))
                return PhoneNumberStrings.AlpsLifeInsuranceManagePolicyNumber;

            // The lookup is an exact, case-sensitive match using the default comparer, so "motor"
            // would miss "Motor" and get the general number. A null ProductType makes the
            // dictionary throw ArgumentNullException.
            if (_productTypePhoneNumberStrings.TryGetValue(product.ProductType, out string result))
                return result;

            return PhoneNumberStrings.GeneralEnquiries;
        }

        bool IsBellalinPlusProduct(Product product)
        {
            // Products that are not RenewableInsuranceProduct return false without
            // IsBellalinPlusVariant being called.
            return product is RenewableInsuranceProduct renewableInsuranceProduct && renewableInsuranceProduct.IsBellalinPlusVariant();
        }

        bool IsAlpsLifeInsuranceProduct(Product product)
        {
            // Only the LifeOnly and LifeCover protection types route here; other protection types
            // go on to the type table.
            return product is ProtectionProduct protectionProduct && (protectionProduct.ProtectionType == ProtectionType.LifeOnly || protectionProduct.ProtectionType == ProtectionType.LifeCover);
        }

        /// <summary>
        /// Several types share one number. For example, the personal accident help number serves
        /// AccidentalDeath, AccidentalPermanentInjury, FamilyPersonalAccident, FamilyProtection,
        /// HospitalCashPlan and TotsToTeens. Keys are matched literally, including the space in
        /// "Investment Account". A duplicate key in this initializer would throw when the converter
        /// is constructed.
        /// </summary>
        readonly IDictionary<string, string> _productTypePhoneNumberStrings = new Dictionary<string, string>
        {
            { "AccidentalDeath", PhoneNumberStrings.PersonalAccidentProductDetailHelpNumber },
            { "AccidentalPermanentInjury", PhoneNumberStrings.PersonalAccidentProductDetailHelpNumber },
            { "CorporateMedicalInsurance", PhoneNumberStrings.CorporateMedicalProductDetailHelpNumber },
            { "CriticalIllness", PhoneNumberStrings.LifeAndCriticalIllnessClaimsNumber },
            { "DistinctHome", PhoneNumberStrings.DistinctHomeFurtherDetailsNumber },
            { "DistinctMotor", PhoneNumberStrings.DistinctMotorProductDetailHelpNumber },
            { "EquityRelease", PhoneNumberStrings.EquityReleaseProductDetailHelpNumber },
            { "FamilyPersonalAccident", PhoneNumberStrings.PersonalAccidentProductDetailHelpNumber },
            { "FamilyProtection", PhoneNumberStrings.PersonalAccidentProductDetailHelpNumber },
            { "GeneralInvestmentAccount", PhoneNumberStrings.InvestmentPortfolioProductDetailNumber },
            { "HeritageEndowment", PhoneNumberStrings.InvestmentPortfolioProductDetailNumber },
            { "Home", PhoneNumberStrings.HomeProductDetailHelpNumber },
            { "HospitalCashPlan", PhoneNumberStrings.PersonalAccidentProductDetailHelpNumber },
            { "IncomeDrawdown", PhoneNumberStrings.IncomeDrawdownNumber },
            { "IncomeProtection", PhoneNumberStrings.IncomeProtectionProductDetailHelpNumber },
            { "Investment Account", PhoneNumberStrings.InvestmentPortfolioProductDetailNumber },
            { "InvestmentBond", PhoneNumberStrings.InvestmentBondProductDetailHelpNumber },
            { "LifeProtection", PhoneNumberStrings.GeneralEnquiries },
            { "Motor", PhoneNumberStrings.MotorProductManagePolicyNumber },
            { "Motorcycle", PhoneNumberStrings.MotorcycleProductDetailHelpNumber },
            { "ParentLifeCover", PhoneNumberStrings.GeneralEnquiries },
            { "Pension", PhoneNumberStrings.PensionProductDetailHelpNumber },
            { "Pet", PhoneNumberStrings.PetProductDetailHelpNumber },
            { "PrivateMedicalInsurance", PhoneNumberStrings.PrivateMedicalProductDetailHelpNumber },
            { "Protection", PhoneNumberStrings.GeneralEnquiries },
            { "HomeRepair", PhoneNumberStrings.ResponseProductDetailHelpNumber },
            { "SIPP", PhoneNumberStrings.InvestmentPortfolioProductDetailNumber },
            { "StocksAndSharesISA", PhoneNumberStrings.InvestmentPortfolioProductDetailNumber },
            { "TotsToTeens", PhoneNumberStrings.PersonalAccidentProductDetailHelpNumber },
            { "Travel", PhoneNumberStrings.TravelProductDetailHelpNumber },
            { "Unknown", PhoneNumberStrings.GeneralEnquiries },
        };
    }
}
