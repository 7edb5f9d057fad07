using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// One in-app detail page of a recommendation: what kind of page it is, the analytics page
    /// tag it reports, and its content (a title and its lines, e.g. the offer's benefits or who can
    /// apply).
    /// </summary>
    public class Detail
    {
        public DetailType Type { get; set; }

        public string PageTag { get; set; }

        public string Title { get; set; }

        public IList<string> Items { get; set; } = new List<string>();
    }
}
