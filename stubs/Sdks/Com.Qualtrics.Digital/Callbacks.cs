// Plain stand-in of the Qualtrics SDK (Com.Qualtrics.Digital): the callbacks and results the SDK
// answers with. No survey service is here: targeting never passes.
namespace Com.Qualtrics.Digital
{
    public interface IQualtricsCallback
    {
        void Run(TargetingResult targetingResult);
    }

    public interface IQualtricsInitializationCallback
    {
        void Run(InitializationResult initializationResult);
    }

    public enum TargetingResultStatus
    {
        Passed,
        NotPassed,
        Error,
    }

    /// <summary>Whether the user should see a survey for the intercept.</summary>
    public class TargetingResult
    {
        public TargetingResult(TargetingResultStatus status, string interceptId, string surveyUrl)
        {
            TargetingResultStatus = status;
            InterceptId = interceptId;
            SurveyUrl = surveyUrl;
        }

        public TargetingResultStatus TargetingResultStatus { get; }
        public string InterceptId { get; }

        /// <summary>Null unless the result passed (never, here).</summary>
        public string SurveyUrl { get; }

        public bool Passed() => TargetingResultStatus == TargetingResultStatus.Passed;

        internal static TargetingResult NotTargeted(string interceptId) => new TargetingResult(TargetingResultStatus.NotPassed, interceptId, null);
    }

    public class InitializationResult
    {
        public InitializationResult(bool passed, string message)
        {
            _passed = passed;
            Message = message;
        }

        readonly bool _passed;

        public string Message { get; }

        public bool Passed() => _passed;
    }
}
