/*
 * Encrypts and decrypts strings for ICrypto, using settings fixed at construction. The constructor
 * only checks its arguments and the algorithm. The key is derived on first use, so a bad hash
 * setting or round count surfaces on the first Encrypt or Decrypt rather than at start-up. Each
 * call builds a fresh Aes instance through CreateAes and disposes of it afterwards. Encrypt
 * records the configured vector in its result; Decrypt prefers the vector stored with the data and
 * falls back to the configured one.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Application.Support.Configuration.Models.Crypto;
using Bellalin.Mobile.Components.Data;

namespace Bellalin.Mobile.Components.Crypto
{
    /// <summary>
    /// AES (CBC, PKCS7 padding) with a 256-bit key derived by PBKDF2 from the configured password
    /// and salt (their UTF-8 bytes), hash and rounds; the initialisation vector is the UTF-8 bytes
    /// of the configured one (16 characters). Cipher text is Base64.
    /// </summary>
    public class AesCrypto : ICrypto
    {
        private const int KeySizeBytes = 32;
        private const int BlockSizeBytes = 16;

        private readonly CryptoConfiguration _cryptoConfiguration;
        private readonly Lazy<byte[]> _key;

        public AesCrypto(CryptoConfiguration cryptoConfiguration, KeyGenerationConfiguration keyGenerationConfiguration)
        {
            _cryptoConfiguration = cryptoConfiguration ?? throw new ArgumentNullException(nameof(cryptoConfiguration));
            if (keyGenerationConfiguration == null) throw new ArgumentNullException(nameof(keyGenerationConfiguration));
            if (cryptoConfiguration.Algorithm != CryptoAlgorithm.Aes)
                throw new NotSupportedException($"Cipher {cryptoConfiguration.Algorithm} is not supported");
            // Lazy's default thread-safe mode runs the derivation once, even under concurrent
            // first calls. It also caches any exception the derivation throws, so later calls
            // rethrow that same exception.
            _key = new Lazy<byte[]>(() => DeriveKey(keyGenerationConfiguration));
        }

        public EncryptedData Encrypt(string plainText)
        {
            if (plainText == null) throw new ArgumentNullException(nameof(plainText));
            using (var aes = CreateAes(_cryptoConfiguration.InitialVector))
            {
                var plain = Encoding.UTF8.GetBytes(plainText);
                // PKCS7 always adds padding, rounding up to the next 16-byte block: 5 bytes of
                // UTF-8 give 16 bytes of cipher, and 16 bytes give 32.
                var cipher = aes.EncryptCbc(plain, aes.IV, PaddingMode.PKCS7);
                return new EncryptedData(_cryptoConfiguration.InitialVector, Convert.ToBase64String(cipher));
            }
        }

        public string Decrypt(EncryptedData encryptedData)
        {
            // A null object and a null Data are both reported as a null encryptedData argument.
            if (encryptedData?.Data == null) throw new ArgumentNullException(nameof(encryptedData));
            using (var aes = CreateAes(encryptedData.InitialVector ?? _cryptoConfiguration.InitialVector))
            {
                var cipher = Convert.FromBase64String(encryptedData.Data);
                // Bad Base64 above fails as a FormatException; a key or vector that does not match
                // the encryption typically fails here, on the padding check.
                var plain = aes.DecryptCbc(cipher, aes.IV, PaddingMode.PKCS7);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private Aes CreateAes(string initialVector)
        {
            var iv = Encoding.UTF8.GetBytes(initialVector ?? string.Empty);
            // The length is counted in bytes, not characters. Sixteen ASCII characters pass, but
            // sixteen characters that include any non-ASCII one encode to more than 16 bytes and
            // fail. A null vector counts as 0 bytes.
            if (iv.Length != BlockSizeBytes)
                throw new CryptographicException($"The initialisation vector must be {BlockSizeBytes} bytes, not {iv.Length}");
            var aes = Aes.Create();
            aes.Key = _key.Value;
            aes.IV = iv;
            return aes;
        }

        private static byte[] DeriveKey(KeyGenerationConfiguration configuration)
        {
            return Rfc2898DeriveBytes.Pbkdf2(
                Encoding.UTF8.GetBytes(configuration.Password ?? string.Empty),
                Encoding.UTF8.GetBytes(configuration.Salt ?? string.Empty),
                configuration.Rounds,
                ToHashAlgorithmName(configuration.HashAlgorithm),
                KeySizeBytes);
        }

        private static HashAlgorithmName ToHashAlgorithmName(CryptoHashAlgorithm algorithm)
        {
            switch (algorithm)
            {
                case CryptoHashAlgorithm.Sha256:
                    return HashAlgorithmName.SHA256;
                default:
                    // Only SHA-256 is mapped. Any other value throws here, during the lazy key
                    // derivation.
                    throw new NotSupportedException($"Hash {algorithm} is not supported");
            }
        }
    }
}
