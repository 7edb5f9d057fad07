using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Developer
{
    /// <summary>
    /// Applies a configuration changed in the developer menu at once and persists it, so that the
    /// start-up process (DeveloperModeConfigChangesStartUpProcess) re-applies it on the next start.
    /// </summary>
    public interface IConfigurationChangeBehavior
    {
        Task ChangeConfiguration<TConfiguration>(TConfiguration configuration) where TConfiguration : class;

        /// <summary>
        /// Forgets every saved change; the loaded configuration applies again from the next start.
        /// </summary>
        Task ResetConfigurationChanges();
    }
}
