/*
 * Sets out what every pension tab view model shares: the MvvmCross view model contract and a
 * settable list of element sections.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public interface IPensionTabViewModel : IBaseViewModel, IMvxViewModel
    {
        IList<ElementSectionViewModel> ElementSections { get; set; }
    }
}
