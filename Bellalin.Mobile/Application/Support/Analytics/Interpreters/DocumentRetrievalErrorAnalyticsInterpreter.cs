/*
 * Reports each DocumentRetrievalErrorEvent on the bus as a user action under its fixed tag,
 * carrying only the session's context data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class DocumentRetrievalErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<DocumentRetrievalErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(DocumentRetrievalErrorEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.DocumentRetrievalErrorTag };
    }
}
