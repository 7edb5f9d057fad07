using System.Threading.Tasks;

namespace Bellalin.Mobile.Repositories
{
    public static class BasicRepositoryExtensions
    {
        /// <summary>
        /// Reads the record stored as the repository's own model type.
        /// </summary>
        public static Task<T> Get<T>(this IBasicRepository<T> repository) where T : new()
        {
            return repository.Get<T>();
        }
    }
}
