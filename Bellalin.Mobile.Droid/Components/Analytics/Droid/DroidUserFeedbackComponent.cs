using System;

namespace Bellalin.Mobile.Components.Analytics.Droid
{
    /// <summary>
    /// The in-app survey (Qualtrics). Its intercepts are evaluated by the Qualtrics service, which
    /// cannot be reached here, so no user is ever selected for a survey: the listener is not
    /// called. The timer counts the time since the last reset.
    /// </summary>
    public class DroidUserFeedbackComponent : IUserFeedbackComponent
    {
        public DateTimeOffset TimerStartedAt { get; private set; } = DateTimeOffset.UtcNow;

        public void EvaluateUserForFeedback(ISurveyListener listener, string viewName)
        {
        }

        public void ResetTimer() => TimerStartedAt = DateTimeOffset.UtcNow;
    }
}
