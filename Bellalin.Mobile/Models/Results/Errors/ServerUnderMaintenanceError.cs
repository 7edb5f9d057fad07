/*
 * Error subtype; a Result holding it reports IsSuccess as false, like any other error.
 */
namespace Bellalin.Mobile.Models.Results.Errors
{
    public class ServerUnderMaintenanceError : Error
    {
        public ServerUnderMaintenanceError()
        {
        }

        public ServerUnderMaintenanceError(string message) : base(message)
        {
        }
    }
}
