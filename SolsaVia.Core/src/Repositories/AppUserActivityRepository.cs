using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories;
using SolsaVia.Core.Models;
using Newtonsoft.Json;

namespace SolsaVia.Core.Repositories
{
    /// <summary>
    /// Represents a repository that provides access to datastore based information related
    /// to application user activity.
    /// Some UserActivity data can be derived directly from customer history. This repository provides storage and
    /// retrieval for data that cannot be derived this way.
    /// </summary>
    public class AppUserActivityRepository : IBasicRepository<AppUserActivity>
    {
        private readonly IBasicRepository<UserActivity> _userActivityRepository;

        /// <summary>
        /// Creates a new repository object for accessing customer specific activity.
        /// </summary>
        /// <param name="userActivityRepository">The generic user activity repository used to store this activity.</param>
        public AppUserActivityRepository(IBasicRepository<Bellalin.Mobile.Models.UserActivity> userActivityRepository)
        {
            _userActivityRepository = userActivityRepository;
        }

        /// <inheritdoc />
        public Task<bool> DoesExist<TDerivedModel>() where TDerivedModel : AppUserActivity, new() =>
            // At present, app-specific "UserActivity" objects always exists - defaults are created by Get if required.
            Task.FromResult(true);

        /// <inheritdoc />
        public async Task<TDerivedModel> Get<TDerivedModel>() where TDerivedModel : AppUserActivity, new()
        {
            // App activity is stored as a JSON string inside the shared UserActivity record.
            UserActivity userActivity = await _userActivityRepository.Get<UserActivity>();

            AppUserActivity result;
            try
            {
                // Empty or unparsable JSON yields a default object, so Get does not throw on bad
                // stored data.
                result = userActivity.AppActivity.IsNotNullOrEmpty()
                    ? JsonConvert.DeserializeObject<AppUserActivity>(userActivity.AppActivity) : new AppUserActivity();
            }
            catch
            {
                result = new AppUserActivity();
            }

            // The as cast yields null when TDerivedModel is a subclass, since only AppUserActivity
            // itself is deserialized.
            return result as TDerivedModel;
        }

        /// <inheritdoc />
        public async Task<bool> Remove<TDerivedModel>() where TDerivedModel : AppUserActivity, new()
        {
            UserActivity userActivity = await _userActivityRepository.Get<UserActivity>();
            bool success;

            try
            {
                // Clears only the app-specific part, leaving the rest of the shared record intact.
                userActivity.AppActivity = string.Empty;
                success = await _userActivityRepository.Update(userActivity);
            }
            catch
            {
                success = false;
            }

            return success;
        }

        /// <inheritdoc />
        public async Task<bool> Update<TDerivedModel>(TDerivedModel model) where TDerivedModel : AppUserActivity, new()
        {
            UserActivity userActivity = await _userActivityRepository.Get<UserActivity>();
            bool success;

            try
            {
                // Serialization or update failures report false rather than throwing.
                userActivity.AppActivity = JsonConvert.SerializeObject(model);
                success = await _userActivityRepository.Update(userActivity);
            }
            catch
            {
                success = false;
            }

            return success;
        }
    }
}
