/*
 * Maps every user registration error event to a tag carrying the error's ToString text under the
 * error key; unlike the login error interpreter, no error value is filtered out.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.User;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class UserRegistrationErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<UserRegistrationErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(UserRegistrationErrorEvent toInterpret) =>
            new AnalyticsTag
            {
                Name = InterpreterTags.UserRegistrationErrorTag,
                ContextData = new Dictionary<string, object>
                {
                    { TagResources.ContextKeys.ErrorKey, toInterpret.Error.ToString() }
                }
            };
    }
}
