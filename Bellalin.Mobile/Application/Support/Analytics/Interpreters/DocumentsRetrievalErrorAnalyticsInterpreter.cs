/*
 * Reports each DocumentsRetrievalErrorEvent on the bus as a user action under its fixed tag,
 * carrying only the session's context data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class DocumentsRetrievalErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<DocumentsRetrievalErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(DocumentsRetrievalErrorEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.DocumentsRetrievalErrorTag };
    }
}
