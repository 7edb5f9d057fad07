/*
 * Maps every tailored offer sync success event to its fixed analytics tag, with no data from the
 * event.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class TailoredOfferSyncSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<TailoredOfferSyncSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(TailoredOfferSyncSuccessEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.TailoredOfferSyncSuccessTag };
    }
}
