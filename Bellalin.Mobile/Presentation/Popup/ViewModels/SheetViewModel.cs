using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Popup.ViewModels
{
    /// <summary>
    /// An action sheet: a list of options shown from the bottom of the screen.
    /// </summary>
    public class SheetViewModel
    {
        public IList<SheetOptionViewModel> SheetOptions { get; set; } = new List<SheetOptionViewModel>();
    }
}
