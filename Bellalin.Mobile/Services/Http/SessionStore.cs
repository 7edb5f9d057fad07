/*
 * Holds the signed-in user's tokens in one object that Store replaces whole and Clear drops. Every
 * read takes the same lock, so a caller never sees half of one pair and half of another.
 * SessionChanged is raised after the lock is released.
 */
using System;

namespace Bellalin.Mobile.Services.Http
{
    public class SessionStore : ISessionStore
    {
        private readonly object _lock = new object();
        private AuthenticationTokens _tokens;

        public event EventHandler SessionChanged;

        public bool IsSignedIn
        {
            get
            {
                lock (_lock)
                {
                    // Counts as signed in only when there is a non-empty access token.
                    return !string.IsNullOrEmpty(_tokens?.AccessToken);
                }
            }
        }

        public string AccessToken => Read(t => t.AccessToken);

        public string RefreshToken => Read(t => t.RefreshToken);

        public string Username => Read(t => t.Username);

        public string PartyId => Read(t => t.PartyId);

        public DateTime? AccessTokenExpiresAt
        {
            get
            {
                lock (_lock)
                {
                    return _tokens?.AccessTokenExpiresAt;
                }
            }
        }

        public void Store(AuthenticationTokens tokens)
        {
            if (tokens == null) throw new ArgumentNullException(nameof(tokens));
            lock (_lock)
            {
                var previous = _tokens;
                // A copy is kept, so later changes to the argument do not reach the store. The
                // expiry comes from the given time or, failing that, from ExpiresIn: 3600 gives
                // now plus one hour in UTC, and 0 or less gives no expiry.
                _tokens = new AuthenticationTokens
                {
                    AccessToken = tokens.AccessToken,
                    RefreshToken = tokens.RefreshToken,
                    TokenType = tokens.TokenType ?? "Bearer",
                    ExpiresIn = tokens.ExpiresIn,
                    Username = tokens.Username ?? previous?.Username,
                    PartyId = tokens.PartyId ?? previous?.PartyId,
                    AccessTokenExpiresAt = tokens.AccessTokenExpiresAt
                        ?? (tokens.ExpiresIn > 0 ? DateTime.UtcNow.AddSeconds(tokens.ExpiresIn) : (DateTime?)null)
                };
            }
            SessionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            lock (_lock)
            {
                _tokens = null;
            }
            SessionChanged?.Invoke(this, EventArgs.Empty);
        }

        private string Read(Func<AuthenticationTokens, string> read)
        {
            lock (_lock)
            {
                // Null before sign-in and after Clear, whichever field is asked for.
                return _tokens == null ? null : read(_tokens);
            }
        }
    }
}
