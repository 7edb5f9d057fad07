namespace Bellalin.Mobile.Application.Support.Configuration.Models.Crypto
{
    /// <summary>
    /// The cipher and the initialisation vector (its UTF-8 bytes) used to encrypt stored data.
    /// </summary>
    public class CryptoConfiguration
    {
        public CryptoConfiguration(CryptoAlgorithm algorithm, string initialVector)
        {
            Algorithm = algorithm;
            InitialVector = initialVector;
        }

        public CryptoAlgorithm Algorithm { get; }

        public string InitialVector { get; }
    }
}
