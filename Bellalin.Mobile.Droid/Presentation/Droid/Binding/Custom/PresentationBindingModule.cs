using System;
using System.Linq;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.ViewModels.Binding;

namespace Bellalin.Mobile.Presentation.Droid.Binding.Custom
{
    /// <summary>
    /// Registers an IBindingFunctionBuilder for every element view of this assembly, so that
    /// BindingBuilder binds element views to element view models (or to bools, for visibility).
    /// Found and run by the application like the other platform modules.
    /// </summary>
    public class PresentationBindingModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            var elementViewTypes = typeof(PresentationBindingModule).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                            && typeof(IElementView).IsAssignableFrom(t) && typeof(Android.Views.View).IsAssignableFrom(t));

            foreach (var viewType in elementViewTypes)
            {
                var builderInterface = typeof(IBindingFunctionBuilder<>).MakeGenericType(viewType);
                if (!container.IsRegistered(builderInterface))
                {
                    container.RegisterType(builderInterface, typeof(ElementViewBindingFunction<>).MakeGenericType(viewType));
                }
            }
        }
    }
}
