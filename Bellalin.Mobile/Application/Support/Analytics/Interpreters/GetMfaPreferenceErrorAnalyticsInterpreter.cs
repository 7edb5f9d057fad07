/*
 * Reports each GetMfaPreferenceErrorEvent on the bus as a user action under its fixed tag,
 * carrying only the session's context data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class GetMfaPreferenceErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<GetMfaPreferenceErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(GetMfaPreferenceErrorEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.GetMfaPreferenceErrorTag };
    }
}
