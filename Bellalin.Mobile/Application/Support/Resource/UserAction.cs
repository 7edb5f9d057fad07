using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace Bellalin.Mobile.Application.Support.Resource
{
    // One thing a recommendation (offer) lets the customer do: open a web journey (Uri, optionally a
    // prepopulated deep link carrying SourceCode) or an in-app detail screen (DetailsId).
    public class UserAction
    {
        public UserActionType Type { get; set; }

        public string Title { get; set; }

        public string Uri { get; set; }

        public bool IsDeepLink { get; set; }

        public string SourceCode { get; set; }

        public string DetailsId { get; set; }

        public string ActionTag { get; set; }

        public string DiagnosticsTag { get; set; }
    }
}
