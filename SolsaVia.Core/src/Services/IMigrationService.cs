using System.Threading.Tasks;

namespace SolsaVia.Core.Services
{
    /// <summary>
    /// Brings stored app data up to date when a newer version of the app starts.
    /// </summary>
    public interface IMigrationService
    {
        /// <summary>
        /// Migrates the app to a newer version.
        /// </summary>
        Task Migrate();
    }
}
