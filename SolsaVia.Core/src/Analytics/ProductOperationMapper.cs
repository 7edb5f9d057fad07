/*
 * Maps a product to an analytics operation name and fills that name into a caller-supplied format
 * string. Most product types resolve through a fixed table. Home and Motor switch to a second
 * table when the product is a renewable insurance product flagged as the Plus variant.
 * LifeProtection, the three FL protection types and Unknown have no table entry; they are resolved
 * by matching text in the product's display name. When nothing matches, the result is null rather
 * than a formatted string.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.AppDynamics;

namespace SolsaVia.Core.Analytics
{
    public class ProductOperationMapper : IProductOperationMapper
    {
        /// <summary>
        /// Keys use the dictionary's default comparer, so product types here are case-sensitive,
        /// unlike the LifeProtection and Unknown checks below. StocksAndSharesISA and
        /// FLStocksAndSharesISA share one operation name.
        /// </summary>
        private readonly IDictionary<string, string> _productTypeToProductOperations = new Dictionary<string, string>
        {
            { "Pension", ProductOperationNames.PensionProduct },
            { "Annuity", ProductOperationNames.AnnuityProduct },
            { "EquityRelease", ProductOperationNames.EquityReleaseProduct },
            { "Home", ProductOperationNames.HomeProduct },
            { "Motor", ProductOperationNames.MotorProduct },
            { "Travel", ProductOperationNames.TravelProduct },
            { "PrivateMedicalInsurance", ProductOperationNames.PrivateMedicalInsuranceProduct },
            { "Breakdown", ProductOperationNames.BreakdownProduct },
            { "DistinctHome", ProductOperationNames.DistinctHomeProduct },
            { "DistinctMotor", ProductOperationNames.DistinctMotorProduct },
            { "CorporateMedicalInsurance", ProductOperationNames.CorporatePrivateMedicalInsuranceProduct },
            { "FamilyEssentials", ProductOperationNames.HealthcareEssentialsFamilyProduct },
            { "CancerEssentials", ProductOperationNames.HealthcareEssentialsCancerProduct },
            { "PhysioEssentials", ProductOperationNames.HealthcareEssentialsPhysioProduct },
            { "StocksAndSharesISA", ProductOperationNames.InvestmentIsaProduct },
            { "SIPP", ProductOperationNames.InvestmentSippProduct },
            { "InvestmentBond", ProductOperationNames.InvestmentBondProduct },
            { "FLAnnuity", ProductOperationNames.PeltaViaAnnuityProduct },
            { "FLEndowment", ProductOperationNames.PeltaViaEndowmentProduct },
            { "FLSavingsWholeOfLife", ProductOperationNames.PeltaViaSavingsWholeOfLifeProduct },
            { "GeneralInvestmentAccount", ProductOperationNames.InvestmentGeneralInvestmentAccountProduct },
            { "HomeRepair", ProductOperationNames.ResponseProduct },
            { "FLInvestmentBond", ProductOperationNames.PeltaViaInvestmentBondProduct },
            { "Protection", ProductOperationNames.LifeProduct },
            { "FLStocksAndSharesISA", ProductOperationNames.InvestmentIsaProduct }
        };

        /// <summary>
        /// Consulted only after the main table has already matched, so a type must appear in both
        /// tables to get a Plus operation.
        /// </summary>
        private readonly IDictionary<string, string> _bellalinPlusProductTypeToProductOperations = new Dictionary<string, string>
        {
            { "Home", ProductOperationNames.BellalinPlusHomeProduct },
            { "Motor", ProductOperationNames.BellalinPlusMotorProduct },
        };

        public string GetOperation(Product product, string operationTagFormat)
        {
            string operation = null;

            // Looks up on product type.
            if (_productTypeToProductOperations.TryGetValue(product.ProductType, out operation))
            {
                // Checks if Bellalin Plus Home or Bellalin Plus Motor product.
                if (product is RenewableInsuranceProduct insuranceProduct && insuranceProduct.IsBellalinPlusVariant())
                {
                    // TryGetValue overwrites operation with null when the type is absent here, so
                    // a Plus-flagged product of any type other than Home or Motor ends with no
                    // tag.
                    _bellalinPlusProductTypeToProductOperations.TryGetValue(product.ProductType, out operation);
                }
            }
            // Lookup based on display name of the product.
            else if (string.Equals(product.ProductType, "LifeProtection", StringComparison.InvariantCultureIgnoreCase))
            {
                // Only reached when the type is missing from the main table. The comparison
                // ignores case, so "lifeprotection" also lands here.
                operation = GetLifeProtectionTagByDisplayName(product.DisplayName);
            }
            else if (IsFLProductType(product))
            {
                // The FL check already required the display name to contain one of the three
                // phrases this method matches, so the operation here is never null.
                operation = GetFLTagByDisplayName(product.DisplayName);
            }
            else if (string.Equals(product.ProductType, "Unknown", StringComparison.InvariantCultureIgnoreCase))
            {
                operation = GetAdminReTagByDisplayName(product.DisplayName);
            }

            // The operation fills the format's {0} placeholder, so a format "Tag_{0}" with
            // operation "X" yields "Tag_X". A null operation skips formatting and returns null.
            return operation != null ? string.Format(operationTagFormat, operation) : null;
        }

        /// <summary>
        /// Requires both an FL protection type, compared case-sensitively, and a recognised display
        /// name; either alone is not enough.
        /// </summary>
        private bool IsFLProductType(Product product)
        {
            return IsFLDisplayName(product.DisplayName)
                && (product.ProductType == "FLPureProtection"
                    || product.ProductType == "FLProtection"
                    || product.ProductType == "FLWholeOfLife");
        }

        /// <summary>
        /// Null-safe gate for the FL branch. The phrase checks are ordinal and case-sensitive, so a
        /// lower-case "critical illness" does not match.
        /// </summary>
        private bool IsFLDisplayName(string displayName)
        {
            return displayName != null
                && (displayName.Contains("Critical illness") || displayName.Contains("Life insurance") || displayName.Contains("Income protection"));
        }

        /// <summary>
        /// Critical illness is tested first, so a name containing both phrases maps to the critical
        /// illness operation. A name with neither phrase gives null.
        /// </summary>
        private string GetLifeProtectionTagByDisplayName(string displayName)
        {
            string operation = null;

            if (displayName.Contains("Critical illness"))
            {
                operation = ProductOperationNames.CriticalIllnessProduct;
            }
            else if (displayName.Contains("Life insurance"))
            {
                operation = ProductOperationNames.AlpsLifeInsuranceProduct;
            }

            return operation;
        }

        /// <summary>
        /// Uses the same first-match order as the life protection lookup, with income protection as
        /// a third option checked last.
        /// </summary>
        private string GetFLTagByDisplayName(string displayName)
        {
            string tag = null;

            if (displayName.Contains("Critical illness"))
            {
                tag = ProductOperationNames.FirendsLifePureProtectionCriticalIllnessProduct;
            }
            else if (displayName.Contains("Life insurance"))
            {
                tag = ProductOperationNames.FirendsLifePureProtectionLifeProduct;
            }
            else if (displayName.Contains("Income protection"))
            {
                tag = ProductOperationNames.FirendsLifePureProtectionIncomeProtectionProduct;
            }

            return tag;
        }

        /// <summary>
        /// Compares the entire display name, ignoring case, against three product strings. Anything
        /// else returns null, including names that merely contain one of them.
        /// </summary>
        public string GetAdminReTagByDisplayName(string displayName)
        {
            return displayName.Equals(ProductStrings.LifeInsurance, StringComparison.InvariantCultureIgnoreCase) ? ProductOperationNames.AdminReLifeProduct :
                       displayName.Equals(ProductStrings.Pension, StringComparison.InvariantCultureIgnoreCase) ? ProductOperationNames.AdminRePensionProduct :
                       displayName.Equals(ProductStrings.Endowment, StringComparison.InvariantCultureIgnoreCase) ? ProductOperationNames.AdminReEndowmentProduct : null;
        }
    }
}
