/*
 * Reports each GenerateFactorSuccessEvent on the bus as a user action under its fixed tag,
 * carrying only the session's context data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class GenerateFactorSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<GenerateFactorSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(GenerateFactorSuccessEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.GenerateFactorSuccessTag };
    }
}
