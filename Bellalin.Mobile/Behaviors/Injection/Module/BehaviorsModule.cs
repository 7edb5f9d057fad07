using Bellalin.Mobile.Application.Support.Developer;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Behaviors.Developer;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Repositories.Models.Developer;

namespace Bellalin.Mobile.Behaviors.Injection.Module
{
    /// <summary>
    /// The framework's behaviours that the app uses but does not register itself. Those holding
    /// session state are single instances.
    /// </summary>
    public class BehaviorsModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.LazyRegisterInstance<IReplaceVehicleBehavior, ReplaceVehicleBehavior>();
            container.LazyRegisterInstance<IPensionSnapshotBehavior, PensionSnapshotBehavior>();
            container.LazyRegisterInstance<IPensionDetailsDataBehavior, PensionDetailsDataBehavior>();

            // The app swaps in its own ConfigurationChangeBehavior<T> in developer mode.
            DeveloperMode.IfActive(() =>
                container.LazyRegisterInstance<IConfigurationChangeBehavior, ConfigurationChangeBehavior<DeveloperModeConfigChanges>>());
        }
    }
}
