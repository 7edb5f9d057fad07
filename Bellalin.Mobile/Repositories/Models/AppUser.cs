using SQLite;

namespace Bellalin.Mobile.Repositories.Models
{
    /// <summary>
    /// The one user registered on this device (a row of the local database).
    /// </summary>
    public class AppUser
    {
        [PrimaryKey]
        public int Id { get; set; }

        public string Username { get; set; }

        public string DeviceId { get; set; }
    }
}
