/*
 * Reports each DocumentsRetrievalSuccessEvent on the bus as a user action under its fixed tag,
 * carrying only the session's context data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class DocumentsRetrievalSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<DocumentsRetrievalSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(DocumentsRetrievalSuccessEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.DocumentsRetrievalSuccessTag };
    }
}
