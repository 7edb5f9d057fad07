/*
 * Declares an asynchronous operation that tears down the current user.
 */
using System.Threading.Tasks;

namespace SolsaVia.Core.Behaviors
{
    public interface IUserTeardownBehavior
    {
        Task TearDownUser();
    }
}
