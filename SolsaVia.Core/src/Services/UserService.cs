/*
 * Stores one user record with its username encrypted, returns it decrypted, and keeps a device
 * identifier in the app settings table, creating it on first request. CreateUser encrypts before
 * writing, and GetUser decrypts with the configured initial vector, since only the encrypted data
 * is stored. UpdateUser deletes the stored user and goes through CreateUser, so the username is
 * encrypted again. Data store read failures are logged and treated as no data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Configuration.Models.Crypto;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Components.Crypto;
using Bellalin.Mobile.Components.Data;
using Bellalin.Mobile.Application.Support.Logging;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.Services
{
    /// <summary>
    /// A service to query data from the database pertaining to the user
    /// </summary>
    [Obsolete("This can be replaced with an IRepository implementation for both User and AppSetting")]
    public class UserService : IUserService
    {
        private const string DeviceIdKey = "DeviceId";
        private readonly IDataStore _dataStore;
        private readonly ICrypto _crypto;
        private readonly CryptoConfiguration _cryptoConfig;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataStore"><see cref="IDataStore" /></param>
        /// <param name="crypto"><see cref="ICrypto" /></param>
        /// <param name="cryptoConfig"><see cref="CryptoConfiguration" /></param>
        public UserService(IDataStore dataStore, ICrypto crypto, CryptoConfiguration cryptoConfig)
        {
            _dataStore = dataStore;
            _crypto = crypto;
            _cryptoConfig = cryptoConfig;
        }

        /// <inheritdoc />
        public async Task CreateUser(User userToInsert)
        {
            // Only the encrypted Data is kept, and the caller's object is changed in place, so
            // afterwards userToInsert.Username holds ciphertext.
            EncryptedData encryptedData = _crypto.Encrypt(userToInsert.Username);
            userToInsert.Username = encryptedData.Data;

            await _dataStore.Create(userToInsert);
        }

        /// <inheritdoc />
        public async Task<User> GetUser()
        {
            // Starts empty so that a DataStoreException leaves an empty list and GetUser returns
            // null instead of throwing.
            IList<User> queryResult = new List<User>();
            try
            {
                queryResult = await _dataStore.Read<User>();
            }
            catch (DataStoreException)
            {
                Logger.Log("GetUser failed", nameof(GetUser)); 
            }

            User user = queryResult?.FirstOrDefault();

            // Null, empty or whitespace usernames skip decryption and are returned as stored.
            if (user?.Username.IsNotNullOrWhitespace() == true)
            {
                // The configured initial vector must match the one used when the username was
                // encrypted, or decryption will not recover it.
                EncryptedData encryptedData = new EncryptedData(_cryptoConfig.InitialVector, user.Username);
                user.Username = _crypto.Decrypt(encryptedData);
            }

            return user;
        }

        /// <inheritdoc />
        public async Task UpdateUser(User userToUpdate)
        {
            // The incoming username must be plain text, because CreateUser encrypts it again.
            await _dataStore.Delete<User>();
            await CreateUser(userToUpdate);
        }

        public async Task<string> GetUserDeviceId()
        {
            // If there is no existing Device ID create one and store
            IList<AppSetting> result = new List<AppSetting>();
            try
            {
                result = await _dataStore.Read<AppSetting>(p => p.Key == DeviceIdKey);
            }
            catch (DataStoreException)
            {
                Logger.Log("GetUserDeviceId failed", nameof(GetUserDeviceId));
            }

            // A failed read leaves the list empty, so deviceId is null and a new one is created
            // below.
            string deviceId = result.FirstOrDefault()?.Value;

            if (deviceId == null)
            {
                // The default GUID text has 36 characters with four hyphens; removing them leaves
                // 32 hex characters.
                deviceId = Guid.NewGuid().ToString().Replace("-", string.Empty);
                AppSetting setting = new AppSetting
                {
                    Key = DeviceIdKey,
                    Value = deviceId
                };

                // Persisting the setting lets later calls read back the same id instead of
                // generating a new one.
                await _dataStore.Create(setting);
            }

            return deviceId;
        }
    }
}
