/*
 * Sends the app's requests to the insurer's API over one HttpClient and turns each reply into a
 * ServiceResult. The public verbs all go through SendAsync, which attaches the stored access token
 * and makes one attempt with SendOnceAsync. When a 401 reply refuses the token, it refreshes the
 * session under a single-permit lock and repeats the call once with the new token. SendOnceAsync
 * reports transport failures as an Answer with Error set. ToResult reads successful bodies as JSON
 * or raw bytes, and ToError sorts failed statuses into authentication, request and server errors.
 * This class writes to the shared session store only while refreshing.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Services.Http
{
    public class HttpServiceClient : IHttpServiceClient, IDisposable
    {
        /// <summary>
        /// Requested without a bearer token, since the access token is what has been refused.
        /// </summary>
        public const string RefreshPath = "api/auth/refresh";

        private const string JsonMediaType = "application/json";
        private const int DefaultTimeoutSeconds = 30;

        private readonly HttpClient _httpClient;
        private readonly ISessionStore _sessionStore;
        /// <summary>
        /// One permit: concurrent 401s queue here, so one refresh reaches the server and the rest
        /// reuse its tokens.
        /// </summary>
        private readonly SemaphoreSlim _refreshLock = new SemaphoreSlim(1, 1);

        public HttpServiceClient(ServerConfiguration serverConfiguration, ISessionStore sessionStore, HttpMessageHandler handler = null)
        {
            if (serverConfiguration == null) throw new ArgumentNullException(nameof(serverConfiguration));
            if (string.IsNullOrWhiteSpace(serverConfiguration.BaseUrl))
                throw new ArgumentException("ServerConfiguration.BaseUrl is not set", nameof(serverConfiguration));
            _sessionStore = sessionStore ?? throw new ArgumentNullException(nameof(sessionStore));

            var baseUrl = serverConfiguration.BaseUrl.EndsWith("/", StringComparison.Ordinal)
                ? serverConfiguration.BaseUrl
                : serverConfiguration.BaseUrl + "/";
            // Null Api settings, or a value of zero or less, fall back to 30 seconds.
            var timeout = serverConfiguration.Api?.DefaultTimeoutSeconds > 0
                ? serverConfiguration.Api.DefaultTimeoutSeconds
                : DefaultTimeoutSeconds;
            _httpClient = handler == null ? new HttpClient() : new HttpClient(handler);
            _httpClient.BaseAddress = new Uri(baseUrl, UriKind.Absolute);
            _httpClient.Timeout = TimeSpan.FromSeconds(timeout);
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(JsonMediaType));

            SerializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind
            };
        }

        public JsonSerializerSettings SerializerSettings { get; }

        public Uri BaseAddress => _httpClient.BaseAddress;

        public Task<ServiceResult<T>> GetAsync<T>(string path, CancellationToken cancellationToken = default)
            => SendAsync<T>(HttpMethod.Get, path, null, true, cancellationToken);

        public Task<ServiceResult<T>> PostAsync<T>(string path, object body, CancellationToken cancellationToken = default)
            => SendAsync<T>(HttpMethod.Post, path, body, true, cancellationToken);

        public Task<ServiceResult<T>> PutAsync<T>(string path, object body, CancellationToken cancellationToken = default)
            => SendAsync<T>(HttpMethod.Put, path, body, true, cancellationToken);

        public Task<ServiceResult<T>> DeleteAsync<T>(string path, CancellationToken cancellationToken = default)
            => SendAsync<T>(HttpMethod.Delete, path, null, true, cancellationToken);

        public async Task<ServiceResult<T>> SendAsync<T>(HttpMethod method, string path, object body = null, bool authorised = true,
                                                         CancellationToken cancellationToken = default)
        {
            if (method == null) throw new ArgumentNullException(nameof(method));
            if (path == null) throw new ArgumentNullException(nameof(path));

            // With no stored token the call fails at once as a 401 NotSignedIn, and no request is
            // sent.
            var accessToken = authorised ? _sessionStore.AccessToken : null;
            if (authorised && accessToken == null)
                return new ServiceResult<T>(new ApiAuthenticationError(401, "NotSignedIn", "Nobody is signed in.", null));

            var answer = await SendOnceAsync(method, path, body, accessToken, cancellationToken).ConfigureAwait(false);
            // A refresh only follows a real 401 reply (not a transport error) on an authorised
            // call whose body says the token itself was refused.
            if (answer.Error == null && answer.StatusCode == HttpStatusCode.Unauthorized && authorised && IsTokenRefused(answer.Text))
            {
                // One refresh and one retry; a second 401 is the answer. A 401 about the request
                // itself (a wrong code or password) is the answer at once.
                if (await RefreshAfterAsync(accessToken, cancellationToken).ConfigureAwait(false))
                    answer = await SendOnceAsync(method, path, body, _sessionStore.AccessToken, cancellationToken).ConfigureAwait(false);
            }
            return ToResult<T>(answer);
        }

        /// <summary>
        /// Passing the current token as the failed one keeps the already-refreshed check in
        /// RefreshAfterAsync from returning early, so the refresh token is sent whenever one is
        /// stored.
        /// </summary>
        public async Task<bool> RefreshSessionAsync(CancellationToken cancellationToken = default)
            => await RefreshAfterAsync(_sessionStore.AccessToken, cancellationToken).ConfigureAwait(false);

        public void Dispose()
        {
            _httpClient.Dispose();
            _refreshLock.Dispose();
        }

        private async Task<bool> RefreshAfterAsync(string failedAccessToken, CancellationToken cancellationToken)
        {
            await _refreshLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                // Another call refreshed meanwhile: use its tokens.
                var current = _sessionStore.AccessToken;
                if (current != null && current != failedAccessToken)
                    return true;
                var refreshToken = _sessionStore.RefreshToken;
                // With no refresh token there is nothing to exchange, and the session is left as
                // it is.
                if (string.IsNullOrEmpty(refreshToken))
                    return false;

                var answer = await SendOnceAsync(HttpMethod.Post, RefreshPath, new { RefreshToken = refreshToken }, null, cancellationToken)
                    .ConfigureAwait(false);
                // When the server was not reached or timed out, the result is false and the stored
                // tokens are kept.
                if (answer.Error != null)
                    return false;
                var result = ToResult<AuthenticationTokens>(answer);
                if (result.Error != null || string.IsNullOrEmpty(result.ResultData?.AccessToken))
                {
                    // Only a 401 or 403 from the refresh endpoint ends the session; a 5xx, another
                    // 4xx, or a 2xx without an access token leaves the tokens stored.
                    if (result.Error is AuthenticationError)
                        _sessionStore.Clear();
                    return false;
                }
                // The store is updated before the lock is released, so a waiting caller then finds
                // a token different from its failed one and returns true without a second refresh.
                _sessionStore.Store(result.ResultData);
                return true;
            }
            finally
            {
                _refreshLock.Release();
            }
        }

        private async Task<Answer> SendOnceAsync(HttpMethod method, string path, object body, string accessToken,
                                                 CancellationToken cancellationToken)
        {
            // A leading slash would resolve from the host root and drop the base path, so it is
            // removed.
            using (var request = new HttpRequestMessage(method, path.TrimStart('/')))
            {
                if (accessToken != null)
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                if (body != null)
                {
                    // A string body is taken as ready-made JSON and sent unchanged; anything else
                    // is serialised with SerializerSettings.
                    var json = body as string ?? JsonConvert.SerializeObject(body, SerializerSettings);
                    request.Content = new StringContent(json, Encoding.UTF8, JsonMediaType);
                }
                try
                {
                    using (var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false))
                    {
                        // Both the raw bytes and their UTF-8 text are kept: byte[] results use the
                        // bytes, while JSON reading and error codes use the text.
                        var bytes = response.Content == null
                            ? null
                            : await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        return new Answer { StatusCode = response.StatusCode, Bytes = bytes, Text = bytes == null ? null : Encoding.UTF8.GetString(bytes) };
                    }
                }
                catch (HttpRequestException e)
                {
                    return new Answer { Error = new ConnectionError($"{method} {path}: the server could not be reached ({e.Message})") };
                }
                catch (TaskCanceledException) when (!cancellationToken.IsCancellationRequested)
                {
                    // HttpClient's own timeout also surfaces as TaskCanceledException; it is told
                    // apart by the caller's token not being cancelled, and a cancellation by the
                    // caller propagates as an exception.
                    return new Answer { Error = new ApiTimeoutError($"{method} {path}: no answer within {_httpClient.Timeout.TotalSeconds:0} seconds") };
                }
            }
        }

        private ServiceResult<T> ToResult<T>(Answer answer)
        {
            if (answer.Error != null)
                return new ServiceResult<T>(answer.Error);

            var status = (int)answer.StatusCode;
            if (status >= 200 && status < 300)
            {
                // A file (a document's PDF) is handed over as it came.
                if (typeof(T) == typeof(byte[]))
                    return new ServiceResult<T>((T)(object)answer.Bytes);
                // A 204 or blank body yields default(T) without error; byte[] results skip this
                // check and come back as the bytes read.
                if (string.IsNullOrWhiteSpace(answer.Text))
                    return new ServiceResult<T>(default(T));
                try
                {
                    return new ServiceResult<T>(JsonConvert.DeserializeObject<T>(answer.Text, SerializerSettings));
                }
                catch (JsonException e)
                {
                    // A 2xx body that is not valid JSON for T is reported as a server error
                    // carrying that 2xx status, for example 200 with UnreadableAnswer.
                    return new ServiceResult<T>(new ApiServerError(status, "UnreadableAnswer",
                        $"The answer could not be read as {typeof(T).Name}: {e.Message}", null));
                }
            }
            return new ServiceResult<T>(ToError(status, answer.Text));
        }

        private static bool IsTokenRefused(string text)
        {
            // A missing, unreadable or code-less body counts as a refused token; a body of
            // {"Error":"InvalidCredentials"} gives false, so that 401 is handed back unchanged.
            var code = ToError(401, text) is IApiError error ? error.Code : null;
            return code == null || code == "TokenExpired" || code == "InvalidToken" || code == "MissingToken";
        }

        private static Error ToError(int status, string text)
        {
            JObject body = null;
            try
            {
                // A body that is not a JSON object is ignored, so the error still gets the status
                // and a default message.
                body = string.IsNullOrWhiteSpace(text) ? null : JObject.Parse(text);
            }
            catch (JsonException)
            {
            }
            var code = body?.Value<string>("Error");
            var message = body?.Value<string>("Message") ?? $"The server answered {status}.";

            // For example, 403 becomes ApiAuthenticationError, 404 or 429 ApiRequestError, and 503
            // ApiServerError; a status under 400 that is not 2xx, such as 304, also becomes
            // ApiServerError.
            if (status == 401 || status == 403)
                return new ApiAuthenticationError(status, code, message, body);
            if (status >= 500 || status < 400)
                return new ApiServerError(status, code, message, body);
            return new ApiRequestError(status, code, message, body);
        }

        /// <summary>
        /// Error set means no reply was received; otherwise StatusCode, Text and Bytes describe the
        /// reply.
        /// </summary>
        private class Answer
        {
            public HttpStatusCode StatusCode { get; set; }

            public string Text { get; set; }

            public byte[] Bytes { get; set; }

            public Error Error { get; set; }
        }
    }
}
