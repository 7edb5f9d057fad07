using System.Threading.Tasks;

namespace Bellalin.Mobile.Repositories.Migrations
{
    /// <summary>
    /// One step that brings stored data written by an older app version up to date.
    /// </summary>
    public interface IRepositoryMigration
    {
        Task Migrate();
    }
}
