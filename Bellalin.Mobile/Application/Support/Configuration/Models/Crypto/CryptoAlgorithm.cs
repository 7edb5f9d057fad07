/*
 * Ciphers CryptoConfiguration can name; Aes is the only member.
 */
namespace Bellalin.Mobile.Application.Support.Configuration.Models.Crypto
{
    public enum CryptoAlgorithm
    {
        Aes
    }
}
