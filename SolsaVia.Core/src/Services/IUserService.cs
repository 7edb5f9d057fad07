using System.Threading.Tasks;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.Services
{
    /// <summary>
    /// Stores and reads the single app user record, together with the device identifier.
    /// </summary>
    public interface IUserService
    {
        /// <summary>
        /// Create a user.
        /// </summary>
        /// <returns><c>void</c></returns>
        /// <param name="userToInsert">User to insert.</param>
        Task CreateUser(User userToInsert);

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <returns>The user.</returns>
        Task<User> GetUser();

        /// <summary>
        /// Updates the user.
        /// </summary>
        /// <returns><c>void</c></returns>
        /// <param name="userToUpdate">User to update.</param>
        Task UpdateUser(User userToUpdate);

        /// <summary>
        /// Gets the user device identifier.
        /// </summary>
        /// <returns>The user device identifier.</returns>
        Task<string> GetUserDeviceId();
    }
}
