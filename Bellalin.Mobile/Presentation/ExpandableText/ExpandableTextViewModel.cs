using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.Presentation.ExpandableText
{
    /// <summary>
    /// A title that expands to show its detail. TitleClicked runs each time the title is tapped;
    /// each key of LinksWithCommands is a part of Detail that runs its command.
    /// </summary>
    public class ExpandableTextViewModel : MvxNotifyPropertyChanged
    {
        private bool _isExpanded;

        public string Title { get; set; }

        public string Detail { get; set; }

        public Action TitleClicked { get; set; }

        public IList<KeyValuePair<string, IAsyncCommand>> LinksWithCommands { get; set; } = new List<KeyValuePair<string, IAsyncCommand>>();

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        /// <summary>
        /// Called by the view when the title is tapped: flips IsExpanded and runs TitleClicked.
        /// </summary>
        public void ToggleExpanded()
        {
            IsExpanded = !IsExpanded;
            TitleClicked?.Invoke();
        }
    }
}
