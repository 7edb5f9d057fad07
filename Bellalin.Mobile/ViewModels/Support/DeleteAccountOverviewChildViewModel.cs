using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Resources.Support;

namespace Bellalin.Mobile.ViewModels.Support
{
    /// <summary>
    /// What deleting the online account means, and the button that goes on to the form (shown
    /// from the start: its screen hands it to the view without setting it up).
    /// </summary>
    public class DeleteAccountOverviewChildViewModel : ElementSectionsChildViewModel, IDeleteAccountOverviewChildViewModel
    {
        public DeleteAccountOverviewChildViewModel()
        {
            SetUp();
        }

        public event EventHandler DeleteAccountTapped;

        public void SetUp()
        {
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("DeleteAccountOverview",
                    new ElementTextViewModel(DeleteAccountStrings.OverviewHeading, ElementTextStyle.Heading1),
                    new ElementTextViewModel(DeleteAccountStrings.OverviewBody, ElementTextStyle.Body),
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ =>
                    {
                        DeleteAccountTapped?.Invoke(this, EventArgs.Empty);
                        return Task.CompletedTask;
                    }), CallToActionStyleType.Primary, DeleteAccountStrings.OverviewButton))
            };
        }
    }
}
