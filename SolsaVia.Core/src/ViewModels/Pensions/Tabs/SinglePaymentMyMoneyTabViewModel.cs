/*
 * Make-payment tab for pensions the factory routes here by provider. Its title comes from the
 * injected resources, and its sections come from the operation resolved under the name
 * "SinglePaymentMyMoneyOperation", with Resolve called on each CreateElements run.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources.Pension;

namespace SolsaVia.Core.ViewModels.Pensions.Tabs
{
    public class SinglePaymentMyMoneyTabViewModel : BaseSolsaViaElementBasedViewModel, ISinglePaymentInAppTabViewModel
    {
        private readonly ILazyResolver<IElementSectionViewModelOperation> _resolver;
        private readonly ISinglePaymentMyMoneyResources _resources;

        public override string Title => _resources.MakePaymentTitle;

        /// <summary>
        /// The explicit implementation lets holders of IPensionTabViewModel read and replace the
        /// sections; both accessors go straight to the base property, so there is a single stored
        /// value.
        /// </summary>
        IList<ElementSectionViewModel> IPensionTabViewModel.ElementSections 
        { 
            get => base.ElementSections; 
            set => base.ElementSections = value; 
        }
        

        public SinglePaymentMyMoneyTabViewModel(ILazyResolver<IElementSectionViewModelOperation> resolver, 
            ISinglePaymentMyMoneyResources resources)
        {
            _resolver = resolver;
            _resources = resources;
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // The operation is built with no model, so nothing from this view model, such as a
            // pension product, reaches it.
            return _resolver.Resolve("SinglePaymentMyMoneyOperation").CreateElementSections();
        }
    }
}
