using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public interface IWebNavigationCommandCreator
    {
        /// <summary>
        /// Opens the policy's page on the signed-in website.
        /// </summary>
        IAsyncCommand CreatePolicyDeepLinkCommand(string policyNumber);
    }
}
