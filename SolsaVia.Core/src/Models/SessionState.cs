/*
 * Per-session state recording whether the account sync result has been recorded.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.Models
{
    [ExcludeFromCodeCoverage]
    public class SessionState
    {
        public bool AccountSyncResultRecorded { get; set; }
    }
}
