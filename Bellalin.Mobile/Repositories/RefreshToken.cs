using System;

namespace Bellalin.Mobile.Repositories
{
    /// <summary>
    /// The OAuth refresh token kept for the signed-in session.
    /// </summary>
    public class RefreshToken
    {
        public string Token { get; set; }

        public DateTime? ExpiresAt { get; set; }
    }
}
