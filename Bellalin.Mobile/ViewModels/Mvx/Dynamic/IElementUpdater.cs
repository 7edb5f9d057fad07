using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.Mvx.Dynamic
{
    /// <summary>
    /// Lets a view model or an operation redraw one element of an element-based screen in place,
    /// without rebuilding every section. The element-based view implements it and hands itself to
    /// its view model (ElementBasedViewModel.ElementUpdater).
    /// </summary>
    public interface IElementUpdater
    {
        /// <summary>
        /// Replaces the element shown in the collection whose Context is collectionContext, inside the
        /// section whose SectionKey equals sectionKey.
        /// </summary>
        void UpdateElement(object sectionKey, string collectionContext, ElementViewModel element);
    }
}
