/*
 * Reports each CustomerRetrievalErrorEvent on the bus as a user action under its fixed tag,
 * carrying only the session's context data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class CustomerRetrievalErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<CustomerRetrievalErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(CustomerRetrievalErrorEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.CustomerRetrievalErrorTag };
    }
}
