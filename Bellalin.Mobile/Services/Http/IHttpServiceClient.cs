using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Bellalin.Mobile.Services.Http
{
    /// <summary>
    /// Calls the insurer's API (ServerConfiguration.BaseUrl + a relative path such as "api/customer").
    /// Bodies go out and come back as JSON (Newtonsoft). An authorised call carries the signed-in
    /// user's bearer token; a 401 refusing the token refreshes the tokens once and repeats the call. Failures come back
    /// as ServiceResult.Error: ConnectionError (no answer/timeout), ApiAuthenticationError (401/403,
    /// an AuthenticationError), ApiRequestError (other 4xx), ApiServerError (5xx or unreadable answer,
    /// a ServerError). A 204 or empty answer gives default(T) with no error.
    /// </summary>
    public interface IHttpServiceClient
    {
        JsonSerializerSettings SerializerSettings { get; }

        Task<ServiceResult<T>> GetAsync<T>(string path, CancellationToken cancellationToken = default);

        Task<ServiceResult<T>> PostAsync<T>(string path, object body, CancellationToken cancellationToken = default);

        Task<ServiceResult<T>> PutAsync<T>(string path, object body, CancellationToken cancellationToken = default);

        Task<ServiceResult<T>> DeleteAsync<T>(string path, CancellationToken cancellationToken = default);

        /// <summary>
        /// authorised false: no bearer token and no refresh (sign-in, code verification, registration).
        /// </summary>
        Task<ServiceResult<T>> SendAsync<T>(HttpMethod method, string path, object body = null, bool authorised = true,
                                            CancellationToken cancellationToken = default);

        /// <summary>
        /// Exchanges the stored refresh token for a new pair. False (and the session cleared) when the
        /// server refuses it; false without clearing when it cannot be reached.
        /// </summary>
        Task<bool> RefreshSessionAsync(CancellationToken cancellationToken = default);
    }
}
