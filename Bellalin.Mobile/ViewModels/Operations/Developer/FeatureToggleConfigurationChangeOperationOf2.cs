using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Bellalin.Mobile.Application.Support.Reflection;
using Bellalin.Mobile.Behaviors.Developer;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Developer
{
    // The developer screen that switches the app's feature toggles: TConfiguration is the app's
    // configuration type and TFeatureToggles the type of its property that holds the toggles.
    public abstract class FeatureToggleConfigurationChangeOperation<TConfiguration, TFeatureToggles> : IElementViewModelOperation<ElementViewModelOperationModel>
    {
        protected FeatureToggleConfigurationChangeOperation(IConfigurationChangeBehavior configurationChangeBehavior,
                                                            ITypeInspector typeInspector,
                                                            IExpressionInspector expressionInspector,
                                                            ISimplePopupPresenter simplePopupPresenter)
        {
            ConfigurationChangeBehavior = configurationChangeBehavior;
            TypeInspector = typeInspector;
            ExpressionInspector = expressionInspector;
            SimplePopupPresenter = simplePopupPresenter;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        protected IConfigurationChangeBehavior ConfigurationChangeBehavior { get; }

        protected ITypeInspector TypeInspector { get; }

        protected IExpressionInspector ExpressionInspector { get; }

        protected ISimplePopupPresenter SimplePopupPresenter { get; }

        // A plain property access from the configuration to its toggles, e.g. c => c.FeatureToggles.
        protected abstract Expression<Func<TConfiguration, TFeatureToggles>> GetFeatureToggleConfigExpression();

        public IList<ElementSectionViewModel> CreateElementSections(ElementViewModelOperationModel model)
        {
            throw new NotImplementedException("job 86");
        }
    }
}
