namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// The local (SQLite) database: its file name in the app's data folder.
    /// </summary>
    public class DatabaseConfiguration
    {
        public string DatabaseName { get; set; }
    }
}
