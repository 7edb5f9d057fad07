/*
 * Builds the information sections of a product details screen for subclasses to call. Small
 * factories create sections, headers and items; each accessibility identifier is a prefix, a
 * space, then a title or a value. GetInsufficientInformation returns a model with one section
 * holding one item. AddBellalinPlusSection and AddAutoRenewalOptionIfApplicable append to lists
 * owned by the caller and add nothing when there is nothing to show. The injected converter
 * supplies the subscription rows, and the injected calculator's policy state decides how the
 * renewal item looks.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Calculator;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using SolsaVia.Core.Commands;
using SolsaVia.Core.Converter.ProductDetail;
using SolsaVia.Core.Models.DisplayData;
using SolsaVia.Core.StringResources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolsaVia.Core.ViewModels.Products.Detail
{
    /// <summary>
    /// The class is public but its constructor is protected, so instances come only from derived
    /// creators.
    /// </summary>
    public class BaseDetailsInformationViewModelCreator
    {
        /// <summary>
        /// Turns a subscription number, renewal date and tier into title/value pairs; only
        /// AddBellalinPlusSection reads it.
        /// </summary>
        private readonly IBellalinPlusDisplayDataConverter _bellalinPlusDisplayDataConverter;
        /// <summary>
        /// Gives the policy validity state that IsPolicyInRenewalWindow maps to in-window or not.
        /// </summary>
        private readonly IPolicyValidityStateCalculator _policyValidityStateCalculator;

        protected BaseDetailsInformationViewModelCreator(IBellalinPlusDisplayDataConverter bellalinPlusDisplayDataConverter,
                                                         IPolicyValidityStateCalculator policyValidityStateCalculator)
        {
            _bellalinPlusDisplayDataConverter = bellalinPlusDisplayDataConverter;
            _policyValidityStateCalculator = policyValidityStateCalculator;
        }

        /// <summary>
        /// The click command is optional and defaults to null, so sections built without one get no
        /// click command.
        /// </summary>
        protected DetailsInformationSectionViewModel CreateInformationSectionViewModel(DetailsInformationSectionType sectionType,
                                                                                       DetailsInformationSectionHeaderViewModel headerViewModel,
                                                                                       IList<DetailsInformationItemViewModel> informationItems,
                                                                                       IAsyncCommand sectionClickedCommand = null) =>
            new DetailsInformationSectionViewModel
            {
                Header = headerViewModel,
                InformationItems = informationItems,
                SectionType = sectionType,
                SectionClickedCommand = sectionClickedCommand
            };

        protected DetailsInformationSectionHeaderViewModel CreateInformationSectionHeaderViewModel(string title) =>
            new DetailsInformationSectionHeaderViewModel
            {
                Title = title,
            };

        /// <summary>
        /// With no extra arguments the item is of type Name and has no accessibility identifiers.
        /// </summary>
        protected DetailsInformationItemViewModel CreateInformationItemViewModel(string title,
                                                                                 string value,
                                                                                 DetailsInformationItemAccessibilityIdentifiers accessibilityIdentifiers = null,
                                                                                 DetailsInformationItemType itemType = DetailsInformationItemType.Name) =>
            new DetailsInformationItemViewModel
            {
                Title = title,
                Value = value,
                ItemType = itemType,
                AccessibilityIdentifiers = accessibilityIdentifiers
            };

        /// <summary>
        /// For example, prefix "P1", title "Renewal" and value "Yes" give "P1 Renewal" and "P1
        /// Yes".
        /// </summary>
        protected DetailsInformationItemAccessibilityIdentifiers CreateInformationItemAccessibilityIdentifiers(string prefixIdentifier,
                                                                                                               string titleIdentifier,
                                                                                                               string valueIdentifier) =>
            new DetailsInformationItemAccessibilityIdentifiers
            {
                TitleIdentifier = $"{prefixIdentifier} {titleIdentifier}",
                ValueIdentifier = $"{prefixIdentifier} {valueIdentifier}"
            };

        /// <summary>
        /// Fallback model with a single Policy details section and one item built from TitleOne and
        /// ValueOne. ValueOne also serves as the identifier prefix: title "Policy number" with
        /// value "ABC" gives identifiers "ABC Policy number" and "ABC ABC". policyNumber must not
        /// be null, since its properties are read directly.
        /// </summary>
        protected DetailsInformationViewModel GetInsufficientInformation(ProductDisplayDataItem policyNumber)
        {
            var headerViewModel = new DetailsInformationSectionHeaderViewModel()
            {
                Title = ProductDetailStrings.PolicyDetails
            };
            var informationItemsList = new List<DetailsInformationItemViewModel>()
            {
                CreateInformationItemViewModel(policyNumber.TitleOne,
                                               policyNumber.ValueOne,
                                               CreateInformationItemAccessibilityIdentifiers(policyNumber.ValueOne, policyNumber.TitleOne, policyNumber.ValueOne))
            };
            return new DetailsInformationViewModel()
            {
                Sections = new List<DetailsInformationSectionViewModel>()
                {
                    CreateInformationSectionViewModel(DetailsInformationSectionType.PolicyDetails, headerViewModel, informationItemsList)
                }
            };
        }
        /// <summary>
        /// The section is added only when the converter returns at least one pair, so an empty
        /// result leaves sectionList unchanged. policyNumber is not shown as data; it is the
        /// accessibility prefix for every item in the section. sectionList must accept additions.
        /// </summary>
        protected void AddBellalinPlusSection(string subscriptionNumber, string policyNumber, DateTime? renewalDate,
            Tier tier,
            IList<DetailsInformationSectionViewModel> sectionList)
        {
            var displayData = _bellalinPlusDisplayDataConverter.Convert(subscriptionNumber, renewalDate, tier);
            if (displayData.Any())
            {
                sectionList.Add(CreateBellalinPlusSection(displayData, policyNumber));
            }
        }

        /// <summary>
        /// Adds an item only when AutoRenewalOptIn has a value; its value shows Yes or No. Inside
        /// the renewal window the item stays a templated-button row with just the section command.
        /// Outside it, the item becomes dark red text with a Change label and the link command.
        /// linkClickCommand is therefore attached only outside the window.
        /// </summary>
        protected void AddAutoRenewalOptionIfApplicable(StatableInsuranceProduct product,
            IList<DetailsInformationItemViewModel> policyItems,
            IAsyncCommand sectionClickCommand,
            IAsyncCommand linkClickCommand)
        {
            var renewalOptIn = product.AutoRenewalOptIn;
            if (renewalOptIn != null)
            {
                var autoRenewalItem = new DetailsInformationItemViewModel
                {
                    ItemType = DetailsInformationItemType.ListItemWithTemplatedButton,
                    Title = ProductDetailStrings.AutomaticRenewal,

                    Value = product.AutoRenewalOptIn.Value ? CommonStrings.Yes : CommonStrings.No,

                    SectionClickedCommand = sectionClickCommand
                };

                // Outside the renewal window the item is re-styled and gets the Change link.
                // In-window items keep the type set above.
                if (!IsPolicyInRenewalWindow(product))
                {
                    autoRenewalItem.ItemType = DetailsInformationItemType.ListItemDarkRedText;
                    autoRenewalItem.ValueTwo = ProductDetailStrings.Change;
                    autoRenewalItem.LinkClickedCommand = linkClickCommand;
                }

                policyItems.Add(autoRenewalItem);
            }
        }

        /// <summary>
        /// True only for the six Renewable states listed. Every other state, including any value
        /// the switch does not name, leaves the result false.
        /// </summary>
        private bool IsPolicyInRenewalWindow(StatableInsuranceProduct product)
        {
            var isInRenewableWindow = false;
            var state = _policyValidityStateCalculator.GetState(product);
            switch (state)
            {
                case PolicyValidityState.RenewableWithinOneMonth:
                case PolicyValidityState.RenewableWithinThreeMonths:
                case PolicyValidityState.RenewableNow:
                case PolicyValidityState.RenewableSoon:
                case PolicyValidityState.RenewableWithinTenDays:
                case PolicyValidityState.RenewableToday:
                    isInRenewableWindow = true;
                    break;
            }

            return isInRenewableWindow;
        }

        /// <summary>
        /// The header uses the subscription title, and the items keep the order in which the
        /// converter returned the pairs. No SectionType or click command is assigned here.
        /// </summary>
        private DetailsInformationSectionViewModel CreateBellalinPlusSection(IList<KeyValuePair<string, string>> displayData, string accessibilityIdentifier)
        {
            return new DetailsInformationSectionViewModel
            {
                Header = new DetailsInformationSectionHeaderViewModel
                {
                    Title = ProductDetailStrings.BellalinPlusSubscription,
                },
                InformationItems = displayData.Select(d => CreateInformationItemViewModel(d, accessibilityIdentifier)).ToList()
            };
        }

        /// <summary>
        /// This private overload is chosen because its parameter is a KeyValuePair. The key becomes
        /// the title and the value becomes the value. Both are also appended to the given prefix,
        /// so key "Tier" and value "Gold" with prefix "X1" give "X1 Tier" and "X1 Gold".
        /// </summary>
        private DetailsInformationItemViewModel CreateInformationItemViewModel(KeyValuePair<string, string> dataItem, string accessibilityIdentifier)
        {
            var accessibilityIdentifiers = CreateInformationItemAccessibilityIdentifiers(accessibilityIdentifier, dataItem.Key, dataItem.Value);
            return CreateInformationItemViewModel(dataItem.Key, dataItem.Value, accessibilityIdentifiers);
        }
    }
}
