using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Logout
{
    public interface ILogoutBehavior
    {
        /// <summary>
        /// Ends the session (publishes LogoutSuccessEvent). A logout the user did not ask for
        /// (inactivity) also returns the app to the login screen; otherwise the caller navigates.
        /// </summary>
        Task Logout(bool performUserTriggeredLogout = true);
    }
}
