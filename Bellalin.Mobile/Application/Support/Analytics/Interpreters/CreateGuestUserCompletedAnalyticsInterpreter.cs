/*
 * Reports each CreateGuestUserCompletedEvent on the bus as a user action under its fixed tag,
 * carrying only the session's context data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class CreateGuestUserCompletedAnalyticsInterpreter : BaseAnalyticsInterpreter<CreateGuestUserCompletedEvent>
    {
        protected override AnalyticsTag InterpretEvent(CreateGuestUserCompletedEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.CreateGuestUserCompletedTag };
    }
}
