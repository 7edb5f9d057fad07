/*
 * Maps every failed factor verification event to its fixed analytics tag, without the failure's
 * details.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class VerifyFactorErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<VerifyFactorErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(VerifyFactorErrorEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.VerifyFactorErrorTag };
    }
}
