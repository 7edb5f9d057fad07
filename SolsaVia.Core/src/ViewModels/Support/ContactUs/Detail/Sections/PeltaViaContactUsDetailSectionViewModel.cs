/*
 * Plain data holder for a contact-us section. DialNumberCommand is not built here and must be
 * assigned by whoever fills in the object.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections
{
    public class PeltaViaContactUsDetailSectionViewModel
    {
        public string Title { get; set; }
        public string PhoneNumber { get; set; }
        public IAsyncCommand DialNumberCommand { get; set; }
        public string SupportTitle { get; set; }
        public string SupportDays { get; set; }
        public string SupportTimes { get; set; }
    }
}
