/*
 * Maps every user registration success event to its fixed analytics tag, sending nothing from the
 * event.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class UserRegistrationSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<UserRegistrationSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(UserRegistrationSuccessEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.UserRegistrationSuccessTag };
    }
}
