/*
 * Reports each GetMfaPreferenceSuccessEvent on the bus as a user action under its fixed tag,
 * carrying only the session's context data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class GetMfaPreferenceSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<GetMfaPreferenceSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(GetMfaPreferenceSuccessEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.GetMfaPreferenceSuccessTag };
    }
}
