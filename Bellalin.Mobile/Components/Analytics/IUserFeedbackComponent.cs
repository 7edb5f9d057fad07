namespace Bellalin.Mobile.Components.Analytics
{
    /// <summary>
    /// The in-app feedback survey (Qualtrics): asks whether the user should see a survey on the
    /// named view; the timer measures time spent on it.
    /// </summary>
    public interface IUserFeedbackComponent
    {
        void EvaluateUserForFeedback(ISurveyListener listener, string viewName);

        void ResetTimer();
    }
}
