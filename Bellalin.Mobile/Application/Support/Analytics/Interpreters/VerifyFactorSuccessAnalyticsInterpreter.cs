/*
 * Maps every successful factor verification event to its fixed analytics tag, with no context
 * data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class VerifyFactorSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<VerifyFactorSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(VerifyFactorSuccessEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.VerifyFactorSuccessTag };
    }
}
