using Bellalin.Mobile.Application.Support.Configuration.Models.Crypto;

namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// How the encryption key is derived (PBKDF2): from the password and salt, with the given hash
    /// and number of rounds.
    /// </summary>
    public class KeyGenerationConfiguration
    {
        public KeyGenerationConfiguration(string salt, string password, CryptoHashAlgorithm hashAlgorithm, int rounds)
        {
            Salt = salt;
            Password = password;
            HashAlgorithm = hashAlgorithm;
            Rounds = rounds;
        }

        public string Salt { get; }

        public string Password { get; }

        public CryptoHashAlgorithm HashAlgorithm { get; }

        public int Rounds { get; }
    }
}
