/*
 * Reports each GenerateFactorErrorEvent on the bus as a user action under its fixed tag, carrying
 * only the session's context data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class GenerateFactorErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<GenerateFactorErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(GenerateFactorErrorEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.GenerateFactorErrorTag };
    }
}
