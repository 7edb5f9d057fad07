/*
 * Turns text into EncryptedData and back; ComponentsModule registers AesCrypto for it.
 */
using Bellalin.Mobile.Components.Data;

namespace Bellalin.Mobile.Components.Crypto
{
    public interface ICrypto
    {
        EncryptedData Encrypt(string plainText);

        string Decrypt(EncryptedData encryptedData);
    }
}
