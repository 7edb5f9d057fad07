/*
 * Supplies this tab's element sections by resolving a named operation from a lazy resolver and
 * letting that operation build them. CreateElements is a protected override, so the base
 * element-based view model decides when it runs. The explicit interface property exposes the same
 * section list that the base class stores.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Pensions.ContentOverlays;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Core;
using AppResources = Bellalin.Mobile.ViewModels.Resources.AppResources;
using Bellalin.Mobile.ViewModels.Views.ContentOverlays;

namespace SolsaVia.Core.ViewModels.Pensions.Tabs
{
    public class MakePaymentsRegularPaymentTabViewModel : BaseSolsaViaElementBasedViewModel, IMakePaymentsRegularPaymentTabViewModel
    {
        readonly ILazyResolver<IElementSectionViewModelOperation> _resolver;

        public override string Title => PensionStrings.MakePaymentsTitle;

        public MakePaymentsRegularPaymentTabViewModel(ILazyResolver<IElementSectionViewModelOperation> elementSectionsResolver)
        {
            _resolver = elementSectionsResolver;
        }

        /// <summary>
        /// Resolve is called on every CreateElements call with the key
        /// "MakePaymentsRegularPaymentOperation", so the implementation registered under that name
        /// determines the tab's content.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements() => _resolver.Resolve("MakePaymentsRegularPaymentOperation").CreateElementSections();

        /// <summary>
        /// Explicit implementation so IPensionTabViewModel reads and writes the base class list;
        /// setting it through the interface replaces base.ElementSections.
        /// </summary>
        IList<ElementSectionViewModel> IPensionTabViewModel.ElementSections { get => base.ElementSections; set => base.ElementSections = value; }
    }
}
