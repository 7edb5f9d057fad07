using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Application.Support.Configuration.Models.Crypto;

namespace Bellalin.Mobile.Components.Crypto.Droid
{
    /// <summary>The framework's AES crypto (the platform adds nothing to it).</summary>
    public class DroidCrypto : AesCrypto
    {
        public DroidCrypto(CryptoConfiguration cryptoConfiguration, KeyGenerationConfiguration keyGenerationConfiguration)
            : base(cryptoConfiguration, keyGenerationConfiguration)
        {
        }
    }
}
