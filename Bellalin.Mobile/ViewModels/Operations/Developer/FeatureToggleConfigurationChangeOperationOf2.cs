/*
 * Lists the boolean toggles of the running configuration as check boxes and applies each switch at
 * once. CreateElementSections resolves the toggles property from the subclass's expression, reads
 * its object from the configuration held by the app container, and makes one box per bool
 * property, labelled with the property's name. A switch copies the current configuration through a
 * JSON round trip and sets that one property on the copy. It then hands the copy to
 * IConfigurationChangeBehavior and confirms the change in an alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Reflection;
using Bellalin.Mobile.Behaviors.Developer;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Newtonsoft.Json;

namespace Bellalin.Mobile.ViewModels.Operations.Developer
{
    // The developer screen that switches the app's feature toggles: TConfiguration is the app's
    // configuration type and TFeatureToggles the type of its property that holds the toggles. One
    // check box per on/off toggle of the configuration in use; switching one applies a changed copy
    // of the configuration at once and keeps it for the next starts (IConfigurationChangeBehavior).
    public abstract class FeatureToggleConfigurationChangeOperation<TConfiguration, TFeatureToggles> : IElementViewModelOperation<ElementViewModelOperationModel>
        where TConfiguration : class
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
            // GetPropertyInfo needs the expression to be a plain property access; the same
            // PropertyInfo later reaches the toggles object of the copy.
            var togglesProperty = ExpressionInspector.GetPropertyInfo(GetFeatureToggleConfigExpression());
            var toggles = togglesProperty.GetValue(AppContainerProxy.Instance.GetInstance<TConfiguration>());
            // Only properties typed exactly bool become boxes, so a bool? or string property is
            // left out; ToArray builds each box and attaches its handler exactly once.
            var elements = TypeInspector.GetProperties(typeof(TFeatureToggles))
                .Where(p => p.PropertyType == typeof(bool))
                .Select(toggle =>
                {
                    var box = new ElementCheckBoxViewModel(new ElementLinksViewModel(null, toggle.Name), isChecked: (bool)toggle.GetValue(toggles));
                    // Each handler is given its own toggle's PropertyInfo, so a box changes only
                    // its own property.
                    box.CheckBoxStateChange += async (sender, on) => await ChangeToggle(togglesProperty, toggle, on);
                    return (ElementViewModel)box;
                })
                .ToArray();
            return new List<ElementSectionViewModel> { ElementSectionsChildViewModel.CreateSection("FeatureToggles", elements) };
        }

        private async Task ChangeToggle(PropertyInfo togglesProperty, PropertyInfo toggle, bool on)
        {
            // The configuration is read again at switch time rather than reused from when the
            // boxes were built.
            var current = AppContainerProxy.Instance.GetInstance<TConfiguration>();
            // Serialising and deserialising with Json.NET gives a separate object, so the instance
            // in use is not changed before ChangeConfiguration; only members that Json.NET writes
            // and reads back survive in the copy.
            var changed = JsonConvert.DeserializeObject<TConfiguration>(JsonConvert.SerializeObject(current));
            // Example: switching a box off sets that bool to false on the copy's toggles object,
            // so the copy differs from the current configuration in that property.
            toggle.SetValue(togglesProperty.GetValue(changed), on);
            await ConfigurationChangeBehavior.ChangeConfiguration(changed);
            // The alert appears only after ChangeConfiguration completes, and its single OK action
            // carries no command.
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Message = $"{toggle.Name} is now {(on ? "on" : "off")}. Screens opened from now on use it; restart the app to apply it everywhere.",
                NeutralAction = new Tuple<string, IAsyncCommand>(Resources.CommonStrings.Ok, null)
            });
        }
    }
}
