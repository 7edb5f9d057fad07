/*
 * Adds the details-only data for a private health insurance product: member number, dependants,
 * underwriting type, outpatient limit and spend, and excess. This converter adds nothing extra to
 * the card, so the card shows only the common data from the base. Optional values that are missing
 * become null items, which the view can leave out. Missing dependant fields show the Unavailable
 * text instead.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Support.Products;
using SolsaVia.Core.Models.DisplayData;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.StringResources;
using static Bellalin.Mobile.ViewModels.Support.Products.Cards.ProductCardStrings;

namespace SolsaVia.Core.Converter
{
    public class PrivateHealthInsuranceProductDisplayDataConverter : ProductDisplayDataConverter<PrivateHealthInsuranceProduct, PrivateHealthInsuranceDisplayData>
    {
        /// <summary>
        /// Maps underwriting short codes to their detail text. Both "CMORI" and "MORI" map to the
        /// moratorium text. Lookups use the default case-sensitive string comparison, so any code
        /// that is not listed gets the Unavailable text.
        /// </summary>
        private readonly IDictionary<string, string> _underwritingDetail = new Dictionary<string, string>
        {
            {"FMU", HealthUnderwritingTypeFullMedical},
            {"CME", HealthUnderwritingTypeContinuedMedicalExclusion},
            {"CMORI", HealthUnderwritingTypeMoratorium},
            {"MHD", HealthUnderwritingTypeMedicalHistoryDisregard},
            {"MORI", HealthUnderwritingTypeMoratorium},
        };

        public PrivateHealthInsuranceProductDisplayDataConverter(IProductDataValidator<PrivateHealthInsuranceProduct> productDataValidator) :
            base(productDataValidator)
        {
        }

        protected override void AddAdditionalDetailsDisplayData(PrivateHealthInsuranceProduct product, PrivateHealthInsuranceDisplayData displayData)
        {
            displayData.MemberNumber = GetMemberNumber(product.MemberNumber);
            displayData.DependantMembers = GetDependantMembers(product);
            // UnderwritingType is read with no null check. Its full name is the main value and the
            // detail from the map is the second value.
            displayData.UnderwritingType = CreateProductDisplayDataItem(
                HealthUnderwritingType, 
                product.UnderwritingType.FullName, 
                valueTwo: GetUnderwritingTypeDetail(product.UnderwritingType.ShortName));

            // Total and Used are handled separately, so a limit with only a total still gets its
            // limit item while the spend item stays unset.
            var outPatientLimit = GetOutpatientLimit(product.Limits);
            if (outPatientLimit != null)
            {
                if (outPatientLimit.Total.HasValue)
                {
                    displayData.OutpatientLimit = CreateProductDisplayDataItem(
                        HealthOutpatientLimit, 
                        outPatientLimit.Total.Value.ToCurrencyString(), 
                        valueTwo: HealthOutpatientLimitDetail
                    );
                }

                if (outPatientLimit.Used.HasValue)
                {
                    displayData.OutpatientCurrentSpend = CreateProductDisplayDataItem(
                        HealthOutpatientCurrentSpend, 
                        outPatientLimit.Used.Value.ToCurrencyString(), 
                        valueTwo: HealthOutpatientCurrentSpendDetail
                    );
                }
            }

            displayData.Excess = GetExcess(product.Limits);
        }

        /// <summary>
        /// An empty or null member number gives a null item instead of an item with a blank value.
        /// </summary>
        private ProductDisplayDataItem GetMemberNumber(string memberNumber) => memberNumber.IsNotNullOrEmpty()
            ? CreateProductDisplayDataItem(HealthMemberNumber, memberNumber)
            : null;

        private IList<ProductDisplayDataItem> GetDependantMembers(PrivateHealthInsuranceProduct product)
        {
            var dependantDisplayDatas = new List<ProductDisplayDataItem>();
            var dependants = product.Dependants;
            // A null Dependants collection is treated as empty, so the result is always a list and
            // never null.
            foreach (var dependant in dependants ?? Enumerable.Empty<Dependant>())
            {
                // Name and date of birth fall back to the Unavailable text one at a time. Each
                // dependant becomes one item with two title and value pairs.
                var name = dependant.Name.IsNullOrEmpty() ? CommonStrings.Unavailable : dependant.Name;
                var dateOfBirth = dependant.DateOfBirth.HasValue
                    ? dependant.DateOfBirth.Value.GetProductFormattedDate()
                    : CommonStrings.Unavailable;

                dependantDisplayDatas.Add(
                    CreateProductDisplayDataItem(CommonStrings.Name, name, CommonStrings.DateOfBirth, dateOfBirth));
            }

            return dependantDisplayDatas;
        }

        private string GetUnderwritingTypeDetail(string shortName)
        {
            // TryGetValue leaves the detail null for a code that is not in the map. A null short
            // name makes Dictionary throw ArgumentNullException.
            _underwritingDetail.TryGetValue(shortName, out var detail);
            return detail ?? CommonStrings.Unavailable;
        }

        /// <summary>
        /// SingleOrDefault returns null when there is no outpatient limit. It throws
        /// InvalidOperationException if the list holds more than one.
        /// </summary>
        private Limit GetOutpatientLimit(List<Limit> limits) =>
            limits.SingleOrDefault(l => l.LimitType == LimitType.OutPatient);

        /// <summary>
        /// The item is created only when an excess limit exists and has a total. More than one
        /// excess limit makes SingleOrDefault throw.
        /// </summary>
        private ProductDisplayDataItem GetExcess(List<Limit> limits)
        {
            var excessInfo = limits.SingleOrDefault(l => l.LimitType == LimitType.Excess);

            return excessInfo != null && excessInfo.Total.HasValue
                ? CreateProductDisplayDataItem(
                    TitleExcess, 
                    excessInfo.Total.Value.ToCurrencyString(), 
                    valueTwo: HealthOutpatientExcessDetail
                )
                : null;
        }
    }
}
