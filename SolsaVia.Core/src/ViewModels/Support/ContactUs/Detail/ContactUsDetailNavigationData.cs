/*
 * Carries a page title when navigating to a contact-us detail view.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail
{
    [ExcludeFromCodeCoverage]
    public sealed class ContactUsDetailNavigationData
    {
        public string Title { get; set; }
    }
}
