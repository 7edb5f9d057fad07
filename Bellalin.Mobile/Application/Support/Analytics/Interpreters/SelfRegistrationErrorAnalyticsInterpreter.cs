/*
 * Maps every self registration error event to its fixed analytics tag, without sending the error's
 * details.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class SelfRegistrationErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<SelfRegistrationErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(SelfRegistrationErrorEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.SelfRegistrationErrorTag };
    }
}
