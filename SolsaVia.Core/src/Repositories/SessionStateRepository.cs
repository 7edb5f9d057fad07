using System.Threading.Tasks;
using SolsaVia.Core.Models;
using Newtonsoft.Json;
using Bellalin.Mobile.Repositories;

namespace SolsaVia.Core.Repositories
{
    /// <summary>
    /// Application wide cache for session based data
    /// </summary>
    public class SessionStateRepository : IBasicRepository<SessionState>
    {
        /// <summary>
        /// Data stored for the current applications session
        /// </summary>
        private readonly SessionState _sessionState = new SessionState();

        /// <inheritdoc />
        public Task<bool> DoesExist<TDerivedModel>() where TDerivedModel : SessionState, new() => Task.FromResult(true);

        /// <inheritdoc />
        public Task<TDerivedModel> Get<TDerivedModel>() where TDerivedModel : SessionState, new()
            => Task.FromResult(_sessionState as TDerivedModel);

        /// <inheritdoc />
        public Task<bool> Remove<TDerivedModel>() where TDerivedModel : SessionState, new()
        {
            // Remove resets only this flag. The same in-memory instance lives as long as this
            // repository does.
            _sessionState.AccountSyncResultRecorded = false;

            return Task.FromResult(true);
        }

        /// <inheritdoc />
        public Task<bool> Update<TDerivedModel>(TDerivedModel model) where TDerivedModel : SessionState, new()
        {
            //We're not updating anything at present
            return Task.FromResult(false);
        }
    }
}
