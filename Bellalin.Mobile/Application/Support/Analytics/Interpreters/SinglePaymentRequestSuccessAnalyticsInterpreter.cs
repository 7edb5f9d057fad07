/*
 * Maps every successful single payment request event to its fixed analytics tag, with no context
 * data.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class SinglePaymentRequestSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<SinglePaymentRequestSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(SinglePaymentRequestSuccessEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.SinglePaymentRequestSuccessTag };
    }
}
