/*
 * Builds the success page from two commands the caller supplies: the primary button runs
 * doneCommand, and ExitCommand exposes closeCommand for the screen's close item. Both stay unset
 * until SetUp runs, so ExitCommand is null before then.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Resources.Support;

namespace Bellalin.Mobile.ViewModels.Support
{
    /// <summary>
    /// The account is deleted: done (the button) and exit (the screen's close item) leave.
    /// </summary>
    public class DeleteAccountSuccessChildViewModel : ElementSectionsChildViewModel, IDeleteAccountSuccessChildViewModel
    {
        public IAsyncCommand ExitCommand { get; private set; }

        public void SetUp(IAsyncCommand doneCommand, IAsyncCommand closeCommand)
        {
            ExitCommand = closeCommand;
            // The button wraps doneCommand in a new command that ignores its string parameter and
            // awaits doneCommand.ExecuteAsync.
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("DeleteAccountSuccess",
                    new ElementTextViewModel(DeleteAccountStrings.SuccessHeading, ElementTextStyle.Heading1),
                    new ElementTextViewModel(DeleteAccountStrings.SuccessBody, ElementTextStyle.Body),
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => doneCommand.ExecuteAsync()),
                        CallToActionStyleType.Primary, DeleteAccountStrings.SuccessButton))
            };
        }
    }
}
