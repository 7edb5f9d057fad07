/*
 * Identity check title and information, plus title and body for a quit prompt.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    public interface ISinglePaymentInAppIdentityCheckResources
    {
        string ShowIdentityCheckTitle { get; }

        string IdentityCheckInformation { get; }

        string WantToQuitTitle { get; }

        string WantToQuitBody { get; }
    }
}
