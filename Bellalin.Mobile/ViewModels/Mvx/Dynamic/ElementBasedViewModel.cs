using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.Mvx.Dynamic
{
    /// <summary>
    /// A screen made of element sections (ElementSections), built by CreateElements the first time
    /// they are read; subclasses rebuild them by assigning ElementSections = CreateElements(). The
    /// element-based view sets itself as ElementUpdater to let single elements be redrawn.
    /// </summary>
    public abstract class ElementBasedViewModel : BaseViewModel
    {
        private IList<ElementSectionViewModel> _elementSections;
        private string _title;
        private IElementUpdater _elementUpdater;

        public virtual string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public IList<ElementSectionViewModel> ElementSections
        {
            get => _elementSections ?? (_elementSections = CreateElements());
            set
            {
                _elementSections = value;
                RaisePropertyChanged(nameof(ElementSections));
            }
        }

        public IElementUpdater ElementUpdater
        {
            get => _elementUpdater;
            set => SetProperty(ref _elementUpdater, value);
        }

        /// <summary>
        /// Extra analytics context that goes with every page or action report of this screen (set by
        /// whoever builds or opens the screen).
        /// </summary>
        public IDictionary<string, object> AnalyticsContext { get; set; } = new Dictionary<string, object>();

        protected abstract IList<ElementSectionViewModel> CreateElements();

        /// <summary>
        /// A screen gone back to with new navigation data (NavigateBackToOrNew) is built again from
        /// it, so it shows what the screens above it changed.
        /// </summary>
        public override void NavigationDataChanged()
        {
            base.NavigationDataChanged();
            if (_elementSections != null)
            {
                ElementSections = CreateElements();
            }
        }

        /// <summary>
        /// Adds this screen's AnalyticsContext to analyticsData; entries already in analyticsData win.
        /// </summary>
        protected void AddAnalyticsContext(IDictionary<string, object> analyticsData)
        {
            if (analyticsData == null || AnalyticsContext == null)
            {
                return;
            }

            foreach (var pair in AnalyticsContext)
            {
                if (!analyticsData.ContainsKey(pair.Key))
                {
                    analyticsData[pair.Key] = pair.Value;
                }
            }
        }
    }
}
