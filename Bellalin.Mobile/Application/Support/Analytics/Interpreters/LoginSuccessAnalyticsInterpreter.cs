/*
 * Maps every login success event to the login success analytics tag, with no context data
 * attached.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class LoginSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<LoginSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(LoginSuccessEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.LoginSuccessTag };
    }
}
