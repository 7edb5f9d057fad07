/*
 * Maps every successful MFA preference update event to its fixed analytics tag, with no context
 * data attached.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class UpdateMfaPreferenceSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<UpdateMfaPreferenceSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(UpdateMfaPreferenceSuccessEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.UpdateMfaPreferenceSuccessTag };
    }
}
