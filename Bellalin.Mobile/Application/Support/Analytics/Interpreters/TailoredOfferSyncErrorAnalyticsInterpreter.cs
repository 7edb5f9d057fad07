/*
 * Maps every tailored offer sync error event to its fixed analytics tag, sending nothing from the
 * event.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class TailoredOfferSyncErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<TailoredOfferSyncErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(TailoredOfferSyncErrorEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.TailoredOfferSyncErrorTag };
    }
}
