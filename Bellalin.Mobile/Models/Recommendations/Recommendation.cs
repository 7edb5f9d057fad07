using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace Bellalin.Mobile.Models.Recommendations
{
    /// <summary>
    /// An offer recommended to the customer: its content (Details), what tapping it does (Actions)
    /// and the analytics tags to report.
    /// </summary>
    public class Recommendation
    {
        public string CreativeId { get; set; }

        public string Title { get; set; }

        public string HeaderImageName { get; set; }

        public string IconImageName { get; set; }

        public string PageTag { get; set; }

        public string ActionTag { get; set; }

        public Context Context { get; set; }

        public IList<UserAction> Actions { get; set; } = new List<UserAction>();

        public IList<Detail> Details { get; set; } = new List<Detail>();
    }
}
