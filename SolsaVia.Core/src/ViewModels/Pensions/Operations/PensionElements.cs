using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Resources.Pension;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The elements the pension screens' operations are made of: a section of one collection, a
    /// row that opens a screen, and a title and value whose "what is this?" runs a tooltip.
    /// </summary>
    public static class PensionElements
    {
        public static ElementSectionViewModel Section(object key, IEnumerable<ElementViewModel> elements) =>
            new ElementSectionViewModel
            {
                SectionKey = key,
                ElementCollections = new List<ElementCollectionViewModel>
                {
                    new ElementCollectionViewModel { Context = key?.ToString(), Elements = elements.Where(e => e != null).ToList() }
                }
            };

        /// <summary>Null when there is no action, so the caller can leave the row out.</summary>
        public static ElementLargeActionViewModel Action(string title, Func<Task> action, string additionalInfo = null) =>
            action == null
                ? null
                : new ElementLargeActionViewModel(title, null, null, Command(action), null, additionalInfo, ElementLargeActionStyle.RightArrow);

        public static ElementTitleValueWithActionViewModel Row(string title, string value, Func<Task> tooltip) =>
            new ElementTitleValueWithActionViewModel(title, value,
                tooltip == null ? null : PensionScreenStrings.WhatIsThis,
                tooltip == null ? null : Command(tooltip));

        public static IAsyncCommand Command(Func<Task> action) =>
            new NonMvvmCrossAsyncCommand(action, AsyncCommandExecution.ExecuteIfNotAlreadyExecuting);
    }
}
