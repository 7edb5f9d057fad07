/*
 * Plugs this app's configuration types into the generic feature-toggle editor. Its only job is to
 * say which property of AppConfiguration holds the feature toggles.
 */
using System;
using System.Linq.Expressions;
using Bellalin.Mobile.Application.Support.Reflection;
using Bellalin.Mobile.Behaviors.Developer;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Operations.Developer;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.Developer
{
    public class SolsaViaFeatureToggleConfigurationChangeOperation : FeatureToggleConfigurationChangeOperation<AppConfiguration, FeatureToggleConfiguration>
    {
        public SolsaViaFeatureToggleConfigurationChangeOperation(IConfigurationChangeBehavior configurationChangeBehavior, 
                                                                ITypeInspector typeInspector, 
                                                                IExpressionInspector expressionInspector, 
                                                                ISimplePopupPresenter simplePopupPresenter) 
			: base(configurationChangeBehavior, typeInspector, expressionInspector, simplePopupPresenter)
        {
        }

        /// <summary>
        /// The selector is an expression tree rather than a plain delegate, so it can be examined
        /// as well as compiled.
        /// </summary>
        protected override Expression<Func<AppConfiguration, FeatureToggleConfiguration>> GetFeatureToggleConfigExpression() =>
            appConfig => appConfig.FeatureToggles;
    }
}
