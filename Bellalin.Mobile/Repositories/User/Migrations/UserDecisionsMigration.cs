using Bellalin.Mobile.Components.Data;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories.Migrations;

namespace Bellalin.Mobile.Repositories.User.Migrations
{
    /// <summary>Moves a UserDecisions row of an earlier app version into its serializing repository.</summary>
    public class UserDecisionsMigration : RowToRepositoryMigration<UserDecisions>
    {
        public UserDecisionsMigration(IDataStore dataStore, IBasicRepository<UserDecisions> repository)
            : base(dataStore, repository)
        {
        }
    }
}
