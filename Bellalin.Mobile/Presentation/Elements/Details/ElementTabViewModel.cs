using System;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.Presentation.Elements.Details
{
    /// <summary>
    /// One tab: its title and the view model shown under it. OwnerType is the screen's view model
    /// type, so the view can tell which screen the tab belongs to.
    /// </summary>
    public class ElementTabViewModel
    {
        public ElementTabViewModel(string title, IMvxViewModel viewModel, Type ownerType)
        {
            Title = title;
            ViewModel = viewModel;
            OwnerType = ownerType;
        }

        public string Title { get; }

        public IMvxViewModel ViewModel { get; }

        public Type OwnerType { get; }
    }
}
