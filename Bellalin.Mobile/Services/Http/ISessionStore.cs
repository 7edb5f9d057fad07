using System;

namespace Bellalin.Mobile.Services.Http
{
    /// <summary>
    /// The signed-in user's tokens. Empty before sign-in and after logout.
    /// </summary>
    public interface ISessionStore
    {
        bool IsSignedIn { get; }

        string AccessToken { get; }

        string RefreshToken { get; }

        string Username { get; }

        string PartyId { get; }

        DateTime? AccessTokenExpiresAt { get; }

        /// <summary>
        /// Keeps a new token pair (sign-in or refresh); a missing Username/PartyId keeps the current one.
        /// </summary>
        void Store(AuthenticationTokens tokens);

        void Clear();

        /// <summary>
        /// Raised after Store and Clear.
        /// </summary>
        event EventHandler SessionChanged;
    }
}
