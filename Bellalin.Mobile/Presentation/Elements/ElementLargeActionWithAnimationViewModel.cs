using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Elements
{
    public class ElementLargeActionWithAnimationViewModel : ElementViewModel
    {
        public ElementLargeActionWithAnimationViewModel(string title,
            string description,
            ElementAnimationViewModel animation,
            IAsyncCommand command,
            string dataContext = null,
            ElementMargins? margins = null)
            : base(margins)
        {
            Title = title;
            Description = description;
            Animation = animation;
            Command = command;
            DataContext = dataContext;
        }

        public string Title { get; }

        public string Description { get; }

        public ElementAnimationViewModel Animation { get; }

        public IAsyncCommand Command { get; }
    }
}
