/*
 * Turns a login process error event into an analytics tag that carries the error, and yields no
 * tag when the event holds no error.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Login;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    /// <summary>
    /// Reports the login error with its reason; LoginProcessError.None is no error and reports
    /// nothing.
    /// </summary>
    public class LoginProcessErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<LoginProcessErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(LoginProcessErrorEvent toInterpret)
        {
            if (toInterpret.Error == LoginProcessError.None)
            {
                return null;
            }

            // The error is sent as the enum's ToString text, which is the member name for a
            // defined value and the number for any undefined value.
            return new AnalyticsTag
            {
                Name = InterpreterTags.LoginProcessErrorTag,
                ContextData = new Dictionary<string, object>
                {
                    { TagResources.ContextKeys.ErrorKey, toInterpret.Error.ToString() }
                }
            };
        }
    }
}
