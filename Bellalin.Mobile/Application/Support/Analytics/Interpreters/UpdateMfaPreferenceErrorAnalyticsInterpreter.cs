/*
 * Maps every failed MFA preference update event to its fixed analytics tag, without reading the
 * event's fields.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class UpdateMfaPreferenceErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<UpdateMfaPreferenceErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(UpdateMfaPreferenceErrorEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.UpdateMfaPreferenceErrorTag };
    }
}
