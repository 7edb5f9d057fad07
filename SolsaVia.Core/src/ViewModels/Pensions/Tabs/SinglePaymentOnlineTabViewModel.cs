/*
 * Online single-payment tab with a fixed title from PensionStrings; its sections come from the
 * operation resolved under "SinglePaymentOnlineOperation", and nothing about the pension is passed
 * in.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources.Pension;

namespace SolsaVia.Core.ViewModels.Pensions.Tabs
{
    public class SinglePaymentOnlineTabViewModel : BaseSolsaViaElementBasedViewModel, ISinglePaymentOnlineTabViewModel
    {

        private readonly ILazyResolver<IElementSectionViewModelOperation> _resolver;

        public override string Title => PensionStrings.MakePaymentsTitle;

        /// <summary>
        /// Both accessors map straight onto the base ElementSections, so code using the interface
        /// and code using the base class see the same list.
        /// </summary>
        IList<ElementSectionViewModel> IPensionTabViewModel.ElementSections 
        { 
            get => base.ElementSections; 
            set => base.ElementSections = value; 
        }

        public SinglePaymentOnlineTabViewModel(ILazyResolver<IElementSectionViewModelOperation> resolver)
        {
            _resolver = resolver;
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Resolve is called on every build, and the operation gets no arguments.
            return _resolver.Resolve("SinglePaymentOnlineOperation").CreateElementSections();
        }
    }
}
