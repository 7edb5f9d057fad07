/*
 * Check wraps the terms links in a check box; Activated shows the links alone.
 */
namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public enum TermsDisplayType
    {
        Check,
        Activated
    }
}
