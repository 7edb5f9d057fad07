using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// A dashboard card made of elements. While IsLoading is set the card is shown as a placeholder.
    /// </summary>
    public class CardDisplayData : BaseTappableDisplayData
    {
        private IList<ElementViewModel> _elements = new List<ElementViewModel>();
        private bool _isLoading;

        public IList<ElementViewModel> Elements
        {
            get => _elements;
            set => SetProperty(ref _elements, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }
    }
}
