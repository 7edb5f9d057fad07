/*
 * Maps every completed policy validation event to its fixed analytics tag; nothing from the event
 * is read or sent.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class PolicyValidationCompletedEventAnalyticsInterpreter : BaseAnalyticsInterpreter<PolicyValidationCompletedEvent>
    {
        protected override AnalyticsTag InterpretEvent(PolicyValidationCompletedEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.PolicyValidationCompletedTag };
    }
}
