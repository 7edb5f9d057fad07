using Bellalin.Mobile.Components.Data;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories.Migrations;

namespace Bellalin.Mobile.Repositories.User.Migrations
{
    /// <summary>Moves a UserActivity row of an earlier app version into its serializing repository.</summary>
    public class UserActivityMigration : RowToRepositoryMigration<UserActivity>
    {
        public UserActivityMigration(IDataStore dataStore, IBasicRepository<UserActivity> repository)
            : base(dataStore, repository)
        {
        }
    }
}
