namespace Bellalin.Mobile.Models.Events
{
    /// <summary>
    /// A pension snapshot could not be retrieved because the request itself failed (no or a bad
    /// answer), as opposed to <see cref="PensionSnapshotRetrievalErrorEvent"/>.
    /// </summary>
    public class PensionSnapshotRetrievalServiceErrorEvent
    {
        public string PolicyNumber { get; set; }

        /// <summary>
        /// What went wrong, for analytics.
        /// </summary>
        public string Error { get; set; }
    }
}
