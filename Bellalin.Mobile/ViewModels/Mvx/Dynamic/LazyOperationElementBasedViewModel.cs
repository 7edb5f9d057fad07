/*
 * Reads the navigation context, resolves the named element operation, ties it to this view model
 * and lets it build the sections, handing over the element updater and a callback that rebuilds
 * them all.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Mvx.Dynamic
{
    /// <summary>
    /// A generic element screen opened with a LazyOperationNavigationContext: its sections come from
    /// the element operation registered under ElementOperationName, resolved when they are first
    /// built. The operation can rebuild them through the model's RefreshElements.
    /// </summary>
    public class LazyOperationElementBasedViewModel : ElementBasedViewModel
    {
        private readonly ILazyResolver<IElementViewModelOperation<ElementViewModelOperationModel>> _operationResolver;

        public LazyOperationElementBasedViewModel(ILazyResolver<IElementViewModelOperation<ElementViewModelOperationModel>> operationResolver)
        {
            _operationResolver = operationResolver ?? throw new ArgumentNullException(nameof(operationResolver));
        }

        public override string Title => GetNavigationContext<LazyOperationNavigationContext>().Title;

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            var context = GetNavigationContext<LazyOperationNavigationContext>();

            // A null or empty name throws here, before anything is resolved, so the screen fails
            // on its first build.
            if (string.IsNullOrEmpty(context.ElementOperationName))
            {
                throw new InvalidOperationException("No element operation name was given in the navigation data");
            }

            // Resolved on every build, including each rebuild through RefreshElements.
            var operation = _operationResolver.Resolve(context.ElementOperationName);
            operation.ContainingViewModel = this;

            // ElementUpdater is copied as it stands now, so a later-set updater does not reach
            // this operation until RefreshElements rebuilds the sections.
            return operation.CreateElementSections(new ElementViewModelOperationModel
            {
                ElementUpdater = ElementUpdater,
                RefreshElements = () => ElementSections = CreateElements()
            });
        }
    }
}
