using System;
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    // Builds the "more from your pension" page; registered under its class name.
    public class MoreFromYourPensionOperation : IElementSectionViewModelOperation<MoreFromYourPensionOperationModel>
    {
        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(MoreFromYourPensionOperationModel model)
        {
            throw new NotImplementedException("job 72");
        }
    }
}
