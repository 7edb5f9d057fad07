using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData.StringResources;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// A dashboard card made of elements. While IsLoading is set the card is shown as a placeholder.
    /// Besides its own tap, a card offers the actions of its command creator as buttons.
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

        /// <summary>
        /// Adds a button below the card's texts for each command given (a null one is not offered).
        /// </summary>
        public void AddActions(IAsyncCommand contactUs, IAsyncCommand renew, IAsyncCommand viewRenewal, IAsyncCommand call, IAsyncCommand manageOnline)
        {
            AddAction(ProductDisplayDataStrings.ButtonContactUs, contactUs);
            AddAction(ProductDisplayDataStrings.ButtonRenew, renew);
            AddAction(ProductDisplayDataStrings.ButtonViewRenewal, viewRenewal);
            AddAction(ProductDisplayDataStrings.ButtonCall, call);
            AddAction(ProductDisplayDataStrings.ButtonManageOnline, manageOnline);
        }

        private void AddAction(string text, IAsyncCommand command)
        {
            if (command != null)
            {
                Elements.Add(new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => command.ExecuteAsync()), CallToActionStyleType.Link, text));
            }
        }
    }
}
