/*
 * Maps every completed guest user validation event to its fixed analytics tag, with no data from
 * the event.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class ValidateGuestUserCompletedAnalyticsInterpreter : BaseAnalyticsInterpreter<ValidateGuestUserCompletedEvent>
    {
        protected override AnalyticsTag InterpretEvent(ValidateGuestUserCompletedEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.ValidateGuestUserCompletedTag };
    }
}
