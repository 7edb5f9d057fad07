using System.Threading.Tasks;
using Bellalin.Mobile.Application.Engine;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Logging;

namespace Bellalin.Mobile.Repositories.Migrations
{
    /// <summary>
    /// Runs every registered IRepositoryMigration (the framework's and the app's, named) once at
    /// app start, in registration order. A failing migration is logged and the others still run.
    /// </summary>
    public class RepositoryMigrationStartUpProcess : IAppEngineStartUpProcess
    {
        private readonly IAppContainer _container;

        public RepositoryMigrationStartUpProcess(IAppContainer container)
        {
            _container = container;
        }

        public async Task Run()
        {
            foreach (var name in _container.GetRegisteredNames<IRepositoryMigration>())
            {
                try
                {
                    await _container.GetInstance<IRepositoryMigration>(name).Migrate();
                }
                catch (System.Exception e)
                {
                    Logger.Log($"Repository migration {name ?? "(unnamed)"} failed", e);
                }
            }
        }
    }
}
