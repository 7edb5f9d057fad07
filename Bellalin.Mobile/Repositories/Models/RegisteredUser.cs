namespace Bellalin.Mobile.Repositories.Models
{
    /// <summary>
    /// The user record of earlier app versions, kept in its own table.
    /// </summary>
    public class RegisteredUser : AppUser
    {
    }
}
