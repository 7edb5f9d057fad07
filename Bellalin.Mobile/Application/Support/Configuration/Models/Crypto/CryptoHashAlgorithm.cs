namespace Bellalin.Mobile.Application.Support.Configuration.Models.Crypto
{
    /// <summary>
    /// The hash used by the key derivation (PBKDF2).
    /// </summary>
    public enum CryptoHashAlgorithm
    {
        Sha256
    }
}
