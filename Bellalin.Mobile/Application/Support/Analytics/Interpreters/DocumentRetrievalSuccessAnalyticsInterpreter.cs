/*
 * Reports each DocumentRetrievalSuccessEvent on the bus as a user action under its fixed tag,
 * carrying only the session's context data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class DocumentRetrievalSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<DocumentRetrievalSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(DocumentRetrievalSuccessEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.DocumentRetrievalSuccessTag };
    }
}
