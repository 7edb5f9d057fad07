/*
 * Contract for building element sections from a model of type TModel, where ContainingViewModel
 * gives the operation the view model that hosts it.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    public interface IElementSectionViewModelOperation<TModel>
    {
        IBaseViewModel ContainingViewModel { get; set; }

        IList<ElementSectionViewModel> CreateElementSections(TModel model);
    }
}
