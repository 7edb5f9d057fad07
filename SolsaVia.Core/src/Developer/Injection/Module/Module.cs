/*
 * Registers this app's developer tools in the container, but only while developer mode is active.
 * It adds three menu and feature-toggle operations, each registered under its own type name. It
 * also swaps the configuration-change behaviour and the developer-mode start-up process for
 * versions bound to SolsaViaDeveloperModeConfigChanges.
 */
using Bellalin.Mobile.Application.Engine;
using Bellalin.Mobile.Application.Support.Developer;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Behaviors.Developer;
using Bellalin.Mobile.Repositories.Developer;
using Bellalin.Mobile.Repositories.Models.Developer;
using Bellalin.Mobile.ViewModels.Operations.Developer;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using SolsaVia.Core.Developer;

namespace SolsaVia.Core.Developer.Injection.Module
{
    public class Module : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null) =>
            DeveloperMode.IfActive(() =>
            {
                // Each operation is registered under a name so that several implementations of the
                // same interface can exist side by side. The names equal the class names, which
                // match the operation strings used in the developer menus.
                container.RegisterType<IElementViewModelOperation<ElementViewModelOperationModel>, SolsaViaDeveloperModeMenuOperation>(typeof(SolsaViaDeveloperModeMenuOperation).Name);
                container.RegisterType<IElementViewModelOperation<ElementViewModelOperationModel>, SolsaViaSettingsDeveloperModeMenuOperation>(typeof(SolsaViaSettingsDeveloperModeMenuOperation).Name);
                container.RegisterType<IElementViewModelOperation<ElementViewModelOperationModel>, SolsaViaFeatureToggleConfigurationChangeOperation>(typeof(SolsaViaFeatureToggleConfigurationChangeOperation).Name);

                container.ReplaceRegisteredType<IConfigurationChangeBehavior, ConfigurationChangeBehavior<SolsaViaDeveloperModeConfigChanges>>();
                // Both nameof expressions give the same name,
                // "DeveloperModeConfigChangesStartUpProcess", because nameof leaves out type
                // arguments. The removal has to come before the registration, so the
                // SolsaVia-specific process is the one left under that name.
                container.RemoveRegisteredType<IAppEngineStartUpProcess>(nameof(DeveloperModeConfigChangesStartUpProcess<DeveloperModeConfigChanges>));
                container.RegisterType<IAppEngineStartUpProcess, DeveloperModeConfigChangesStartUpProcess<SolsaViaDeveloperModeConfigChanges>>(nameof(DeveloperModeConfigChangesStartUpProcess<SolsaViaDeveloperModeConfigChanges>));

            });
        
        
    }
}
