/*
 * Reports each FastTrackValidationSuccessEvent on the bus as a user action under its fixed tag,
 * carrying only the session's context data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class FastTrackValidationSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<FastTrackValidationSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(FastTrackValidationSuccessEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.FastTrackValidationSuccessTag };
    }
}
