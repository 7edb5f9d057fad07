/*
 * Contract for an operation that builds its element sections without any input model.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    public interface IElementSectionViewModelOperation
    {
        IList<ElementSectionViewModel> CreateElementSections();
    }
}
