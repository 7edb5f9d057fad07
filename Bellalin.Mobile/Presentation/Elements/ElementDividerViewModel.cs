/*
 * A divider element whose only setting is its outer margins.
 */
namespace Bellalin.Mobile.Presentation.Elements
{
    public class ElementDividerViewModel : ElementViewModel
    {
        public ElementDividerViewModel(ElementMargins? margins = null)
            : base(margins)
        {
        }
    }
}
