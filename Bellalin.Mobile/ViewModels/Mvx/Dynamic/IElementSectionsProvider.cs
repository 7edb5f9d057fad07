using System.Collections.Generic;
using System.ComponentModel;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.Mvx.Dynamic
{
    /// <summary>
    /// What a child view model shows: its content as element sections (texts, images, buttons...).
    /// The platform's child views (Views.Droid.Mvx.*ChildView) draw section i of ElementSections
    /// and draw them again whenever ElementSections is replaced (PropertyChanged); the buttons run
    /// the commands the child view model put in its action elements, which is how it raises its
    /// user events. The child view hands itself over as ElementUpdater to redraw one element.
    /// </summary>
    public interface IElementSectionsProvider : INotifyPropertyChanged
    {
        IList<ElementSectionViewModel> ElementSections { get; }

        IElementUpdater ElementUpdater { get; set; }
    }
}
