/*
 * Turns each paragraph into a subheader followed by a body text, in order, and puts everything
 * into one section. A primary button is added only when both the number and its command are
 * present. The button is labelled with the number itself and runs the command, ignoring its own
 * argument. A null BodyText yields no texts, so a model with no paragraphs and no usable number
 * gives one empty section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// A two-step verification journey's help (registered as "MfaHelpOperation"), one section: each
    /// heading with its text, then the number to call when the journey has one.
    /// </summary>
    public class MfaHelpOperation : IElementSectionViewModelOperation<MfaHelpOperationModel>
    {
        public const string RegistrationName = "MfaHelpOperation";

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(MfaHelpOperationModel model)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));
            // Example: two paragraphs give four elements: heading 1, body 1, heading 2, body 2.
            var elements = (model.BodyText ?? new List<(string heading, string body)>())
                .SelectMany(paragraph => new ElementViewModel[]
                {
                    new ElementTextViewModel(paragraph.heading, ElementTextStyle.Subheader),
                    new ElementTextViewModel(paragraph.body, ElementTextStyle.Body)
                })
                .ToList();
            // A default tuple has both parts null, and an empty number also leaves the button out.
            var (phoneNumber, callCommand) = model.PhoneNumberData;
            if (!string.IsNullOrEmpty(phoneNumber) && callCommand != null)
                elements.Add(new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => callCommand.ExecuteAsync()), CallToActionStyleType.Primary, phoneNumber));
            return new List<ElementSectionViewModel> { ElementSectionsChildViewModel.CreateSection("MfaHelp", elements.ToArray()) };
        }
    }
}
