/*
 * Gives form operations static builders for sections, text fields, buttons and links, plus helpers
 * for date parsing, validation and popups; a subclass builds its sections in CreateElementSections
 * from these. Validation writes each field's error text in place, so the view shows errors through
 * the fields themselves. The popup helpers do nothing until ContainingViewModel is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    /// <summary>
    /// What the form screens of registration and recovery share: each section holds one collection
    /// (its Context is the section's key), fields carry their own error text, and the screen's
    /// popups are reached through the containing view model.
    /// </summary>
    public abstract class ElementFormOperation<TModel> : IElementSectionViewModelOperation<TModel>
    {
        /// <summary>
        /// ParseDate tries these formats in turn; text matching none of them, such as text using
        /// dots as separators, gives null.
        /// </summary>
        private static readonly string[] DateFormats = { "dd/MM/yyyy", "d/M/yyyy", "dd MM yyyy", "d M yyyy", "ddMMyyyy", "yyyy-MM-dd" };

        public IBaseViewModel ContainingViewModel { get; set; }

        public abstract IList<ElementSectionViewModel> CreateElementSections(TModel model);

        /// <summary>
        /// Null elements are dropped, so an optional builder such as Link that returns null leaves
        /// no gap in the section.
        /// </summary>
        protected static ElementSectionViewModel Section(string key, params ElementViewModel[] elements) => new ElementSectionViewModel
        {
            SectionKey = key,
            ElementCollections = new List<ElementCollectionViewModel>
            {
                new ElementCollectionViewModel { Context = key, Elements = elements.Where(e => e != null).ToList() }
            }
        };

        /// <summary>
        /// onText gets only the new value; the element's context argument is discarded.
        /// </summary>
        protected static ElementTextInputViewModel Field(string title, string placeholder, Action<string> onText, string text = null) =>
            new ElementTextInputViewModel(title, text, placeholder, (context, value) => onText(value));

        /// <summary>
        /// Unlike Link, this command is built with ExecuteIfNotAlreadyExecuting; the string the
        /// element passes is ignored.
        /// </summary>
        protected static ElementActionViewModel Button(string text, Func<Task> action, CallToActionStyleType style = CallToActionStyleType.Primary) =>
            new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => action(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting), style, text);

        /// <summary>
        /// A null command gives a null element, which Section then drops, so a form shows the link
        /// only when its model supplies the command.
        /// </summary>
        protected static ElementActionViewModel Link(string text, IAsyncCommand command) => command == null ? null :
            new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => command.ExecuteAsync()), CallToActionStyleType.Link, text);

        /// <summary>
        /// Null text passes through to TryParseExact and fails there, so any failure gives null
        /// rather than an exception; the invariant culture makes the formats read the same on every
        /// device.
        /// </summary>
        protected static DateTime? ParseDate(string text) =>
            DateTime.TryParseExact(text?.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?)null;

        /// <summary>Sets each field's error (null clears it); true when none is left.</summary>
        protected static bool Check(params (ElementTextInputViewModel Field, string Error)[] checks)
        {
            // Every field is written even after an earlier failure, so all errors show at once and
            // a field that now passes loses its old error.
            foreach (var (field, error) in checks)
                field.ErrorText = error;
            // Called with no checks at all, this returns true.
            return checks.All(c => c.Error == null);
        }

        /// <summary>
        /// With no containing view model or presenter this returns a completed task, so callers can
        /// always await it.
        /// </summary>
        protected Task DismissProgress() => ContainingViewModel?.SimplePopupPresenter?.DismissProgressAsync() ?? Task.CompletedTask;

        protected void ShowAlert(string message) => ContainingViewModel?.SimplePopupPresenter?.ShowAlert(new AlertViewModel
        {
            Message = message,
            NeutralAction = Tuple.Create(Resources.CommonStrings.Ok, (IAsyncCommand)null)
        });
    }
}
