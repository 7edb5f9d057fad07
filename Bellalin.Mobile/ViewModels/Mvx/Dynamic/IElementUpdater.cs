using System.Collections.Generic;
using System.Linq;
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

    /// <summary>What an IElementUpdater does to the element sections before it redraws one.</summary>
    public static class ElementUpdate
    {
        /// <summary>
        /// Puts element in place of the element of its type (and data context) in the collection whose
        /// Context is collectionContext, inside the section whose SectionKey equals sectionKey, or adds
        /// it there. Returns the section's index, -1 when there is no such collection.
        /// </summary>
        public static int Apply(IList<ElementSectionViewModel> sections, object sectionKey, string collectionContext, ElementViewModel element)
        {
            var section = sections?.FirstOrDefault(s => Equals(s.SectionKey, sectionKey) || Equals(s.SectionKey?.ToString(), sectionKey?.ToString()));
            var collection = section?.ElementCollections?.FirstOrDefault(c => c.Context == collectionContext);
            if (collection == null)
                return -1;
            var elements = collection.Elements?.ToList() ?? new List<ElementViewModel>();
            var index = elements.FindIndex(e => e.GetType() == element.GetType() && (e.DataContext == null || e.DataContext == element.DataContext));
            if (index >= 0)
                elements[index] = element;
            else
                elements.Add(element);
            collection.Elements = elements;
            return sections.IndexOf(section);
        }
    }
}
