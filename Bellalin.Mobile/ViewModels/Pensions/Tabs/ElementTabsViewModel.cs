using System;
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Elements.Details;

namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    // A row of tabs, each showing the sections of its own view model.
    public class ElementTabsViewModel : ElementViewModel
    {
        private int _selectedTabIndex;

        public ElementTabsViewModel(IList<ElementTabViewModel> tabs,
                                    int selectedTabIndex = 0,
                                    ElementMargins? margins = null,
                                    ElementTabsStyle elementTabsStyle = ElementTabsStyle.Flat)
            : base(margins)
        {
            Tabs = tabs ?? new List<ElementTabViewModel>();
            _selectedTabIndex = selectedTabIndex;
            ElementTabsStyle = elementTabsStyle;
        }

        // Raised with the new index when the user picks another tab.
        public event Action<int> ElementTabSelectedAction;

        public IList<ElementTabViewModel> Tabs { get; }

        public ElementTabsStyle ElementTabsStyle { get; }

        // The id of the view that shows the tab pages, set by the view that hosts the tabs.
        public int ResourceId { get; set; }

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            private set => SetProperty(ref _selectedTabIndex, value);
        }

        public ElementTabViewModel SelectedTab =>
            _selectedTabIndex >= 0 && _selectedTabIndex < Tabs.Count ? Tabs[_selectedTabIndex] : null;

        // Selecting the tab already shown does nothing; an index outside the tabs is refused.
        public void SelectTab(int index)
        {
            if (index < 0 || index >= Tabs.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index), index, "No tab at this index.");
            }

            if (index == _selectedTabIndex)
            {
                return;
            }

            SelectedTabIndex = index;
            RaisePropertyChanged(nameof(SelectedTab));
            ElementTabSelectedAction?.Invoke(index);
        }
    }
}
