using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.ExpandableText
{
    /// <summary>
    /// A titled group of expandable questions and answers.
    /// </summary>
    public class ExpandableTextSectionViewModel
    {
        public string Title { get; set; }

        public IList<ExpandableTextViewModel> ExpandableTextItems { get; set; } = new List<ExpandableTextViewModel>();
    }
}
