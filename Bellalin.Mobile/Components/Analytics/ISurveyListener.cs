namespace Bellalin.Mobile.Components.Analytics
{
    /// <summary>
    /// Told when a feedback survey was shown over the named view.
    /// </summary>
    public interface ISurveyListener
    {
        void OnSurveyShown(string viewName);
    }
}
