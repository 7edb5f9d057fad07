using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// A view that shows one element view model. Factories and collection views set up any
    /// element view through this without knowing its concrete type.
    /// </summary>
    public interface IElementView
    {
        ElementViewModel ElementViewModel { get; }

        void SetUp(ElementViewModel viewModel);
    }
}
