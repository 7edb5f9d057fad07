namespace Bellalin.Mobile.Behaviors.StartUp
{
    /// <summary>
    /// The start-up requirement found and its context (for a deep link, the URI to open).
    /// </summary>
    public class StartUpRequirementResult
    {
        public StartUpRequirementResult(StartUpRequirement requirement, string context = null)
        {
            Requirement = requirement;
            Context = context;
        }

        public StartUpRequirement Requirement { get; }

        public string Context { get; }
    }
}
