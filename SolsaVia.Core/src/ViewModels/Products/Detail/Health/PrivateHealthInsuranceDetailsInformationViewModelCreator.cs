/*
 * Builds the information part of the private health detail screen from converted display data. The
 * sections come in a fixed order: a policy overview, a dependants section when there are
 * dependants, and a scheme-features section when it has items. The caller's clickable sections are
 * appended after them. Each feature item becomes an information-cloud row whose tap opens a popup
 * from the command factory, with an analytics tag looked up by the item's title. Headers and
 * sections are built by the base-class helpers.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Calculator;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.ViewModels.Support.Products.Cards;
using SolsaVia.Core.Converter.ProductDetail;
using SolsaVia.Core.Models.DisplayData;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Protection;
using SolsaVia.Core.ViewModels.Products.Command;

namespace SolsaVia.Core.ViewModels.Products.Detail.Health
{
    public class PrivateHealthInsuranceDetailsInformationViewModelCreator : BaseDetailsInformationViewModelCreator,
        IPrivateHealthInsuranceDetailsInformationViewModelCreator
    {
        /// <summary>
        /// Keys are display titles, so a feature item gets an action tag only when its TitleOne
        /// exactly matches one of these strings.
        /// </summary>
        private readonly IDictionary<string, string> _additionalInfoActionTags = new Dictionary<string, string>(4)
        {
            {ProductCardStrings.HealthUnderwritingType, ProtectionDetailTags.PrivateHealthUnderwritingTypeActionTag},
            {ProductCardStrings.HealthOutpatientLimit, ProtectionDetailTags.PrivateHealthOutpatientLimitActionTag},
            {
                ProductCardStrings.HealthOutpatientCurrentSpend,
                ProtectionDetailTags.PrivateHealthCurrentSpendOutpatientLimitActionTag
            },
            {ProductCardStrings.TitleExcess, ProtectionDetailTags.PrivateHealthExessActionTag}
        };

        private readonly IInformationPopupCommandFactory _informationPopupCommandFactory;

        public PrivateHealthInsuranceDetailsInformationViewModelCreator(
            IBellalinPlusDisplayDataConverter bellalinPlusDisplayDataConverter,
            IPolicyValidityStateCalculator policyValidityStateCalculator,
            IInformationPopupCommandFactory informationPopupCommandFactory) : base(bellalinPlusDisplayDataConverter,
            policyValidityStateCalculator)
        {
            _informationPopupCommandFactory = informationPopupCommandFactory;
        }

        public DetailsInformationViewModel Create(PrivateHealthInsuranceDisplayData displayData,
            IList<DetailsInformationSectionViewModel> clickableItems)
        {
            Throw.IfNull(displayData, nameof(displayData));
            // clickableItems is checked against a minimum size of one as well as for null, since
            // these sections always close the list.
            Throw.IfNullOrSmall(clickableItems, 1, nameof(clickableItems));

            // Example: with two dependants and no feature items, the sections are overview,
            // dependants, then the clickable items.
            var sections = new List<DetailsInformationSectionViewModel>
            {
                CreateOverviewSection(displayData)
            };

            if (displayData.DependantMembers.IsNotNullOrEmpty())
            {
                sections.Add(CreateDependentsSection(displayData));
            }

            // Always built but added only when it has items, so a scheme without features shows no
            // empty SchemeFeatures header.
            var featureSection = CreateFeaturesSection(displayData);

            if (featureSection.InformationItems.IsNotNullOrEmpty())
            {
                sections.Add(featureSection);
            }

            sections.AddRange(clickableItems);

            return new DetailsInformationViewModel
            {
                Sections = sections
            };
        }

        private DetailsInformationSectionViewModel CreateOverviewSection(
            PrivateHealthInsuranceDisplayData displayData)
        {
            var items = new List<DetailsInformationItemViewModel>
            {
                CreateInformationItemViewModel(displayData.PolicyNumber.TitleOne, displayData.PolicyNumber.ValueOne)
            };

            // The member number row is optional; PolicyNumber is read without a check, so a null
            // value throws a NullReferenceException.
            if (displayData.MemberNumber != null)
            {
                items.Add(CreateInformationItemViewModel(displayData.MemberNumber.TitleOne,
                    displayData.MemberNumber.ValueOne));
            }

            return CreateSection(ProductDetailStrings.PolicyOverview, DetailsInformationSectionType.Information,
                items);
        }

        private DetailsInformationSectionViewModel CreateDependentsSection(
            PrivateHealthInsuranceDisplayData displayData)
        {
            // One CombinedTitleValue row per dependant, filling both columns from that member's
            // two title/value pairs.
            var items = displayData.DependantMembers
                .Select(m => CreateTwoColumnItem(m.TitleOne, m.ValueOne, m.TitleTwo, m.ValueTwo)).ToList();

            return CreateSection(ProductDetailStrings.DependentMembers,
                DetailsInformationSectionType.Information, items);
        }

        private DetailsInformationSectionViewModel CreateFeaturesSection(
            PrivateHealthInsuranceDisplayData displayData)
        {
            var displayDataItems = new[]
            {
                displayData.UnderwritingType,
                displayData.OutpatientLimit,
                displayData.OutpatientCurrentSpend,
                displayData.Excess
            };
            // Null entries are skipped and the array order is kept. Example: if only
            // UnderwritingType and Excess are set, two cloud rows appear in that order.
            var items = displayDataItems.Where(i => i != null)
                .Select(i => CreateClickableItem(i.TitleOne, i.ValueOne, i.ValueTwo)).ToList();
            if (displayData.OutpatientBenefit.IsNotNullOrEmpty())
            {
                // The outpatient benefit text is both Title and Value of a SuperTitle row, placed
                // after all cloud rows.
                items.Add(new DetailsInformationItemViewModel
                {
                    ItemType = DetailsInformationItemType.SuperTitle,
                    Title = displayData.OutpatientBenefit,
                    Value = displayData.OutpatientBenefit
                });
            }

            return CreateSection(ProductDetailStrings.SchemeFeatures, DetailsInformationSectionType.Information, items);
        }

        private DetailsInformationSectionViewModel CreateSection(string title,
            DetailsInformationSectionType type, IList<DetailsInformationItemViewModel> items)
        {
            var header = CreateInformationSectionHeaderViewModel(title);
            return CreateInformationSectionViewModel(type, header, items);
        }

        private DetailsInformationItemViewModel CreateClickableItem(string titleOne, string valueOne, string valueTwo)
        {
            // ValueTwo becomes the popup body as one untitled entry, while ValueOne is what the
            // row itself shows.
            var additionalDetails = new List<ProductDisplayDataItem>
            {
                new ProductDisplayDataItem(null, valueTwo)
            };
            // When the title has no entry, TryGetValue leaves actionTag null and the popup command
            // is created with a null tag.
            _additionalInfoActionTags.TryGetValue(titleOne, out var actionTag);
            var sectionClick =
                _informationPopupCommandFactory.CreateInformationPopupCommand(titleOne, additionalDetails,
                    actionTag);
            var item = new DetailsInformationItemViewModel
            {
                ItemType = DetailsInformationItemType.InformationCloud,
                Title = titleOne,
                Value = valueOne,
                SectionClickedCommand = sectionClick
            };

            return item;
        }

        private DetailsInformationItemViewModel CreateTwoColumnItem(string titleOne, string valueOne,
            string titleTwo, string valueTwo)
        {
            return new DetailsInformationItemViewModel
            {
                ItemType = DetailsInformationItemType.CombinedTitleValue,
                Title = titleOne,
                TitleTwo = titleTwo,
                Value = valueOne,
                ValueTwo = valueTwo
            };
        }
    }
}
