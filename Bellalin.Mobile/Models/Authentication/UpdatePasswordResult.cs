/*
 * Wraps the status that a password update ends with.
 */
namespace Bellalin.Mobile.Models.Authentication
{
    public class UpdatePasswordResult
    {
        public UpdatePasswordStatus Status { get; set; }
    }
}
