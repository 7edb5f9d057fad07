/*
 * Keeps the session's tailored offers in memory behind one lock, so the sync writing them and the
 * screens reading them never see a half-replaced list. Every write swaps in a fresh list, and
 * every read of the whole list returns another copy, so no caller holds the stored list itself.
 * All methods finish synchronously and return tasks that are already completed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.Behaviors.TailoredOffers
{
    /// <summary>
    /// Holds the offers tailored to the signed-in customer for the session. The offer sync stores
    /// them here; logout clears them.
    /// </summary>
    public class TailoredOffersBehavior : ITailoredOffersBehavior
    {
        private readonly object _lock = new object();
        private IList<Recommendation> _tailoredOffers = new List<Recommendation>();

        public Task<Recommendation> GetTailoredOfferForIdentifier(string creativeId)
        {
            lock (_lock)
            {
                // An exact, case-sensitive match; the first offer wins when ids repeat, and null
                // is returned when none matches.
                return Task.FromResult(_tailoredOffers.FirstOrDefault(o => o.CreativeId == creativeId));
            }
        }

        public Task<IList<Recommendation>> GetTailoredOffers()
        {
            lock (_lock)
            {
                return Task.FromResult<IList<Recommendation>>(_tailoredOffers.ToList());
            }
        }

        public Task StoreTailoredOffers(IList<Recommendation> tailoredOffers)
        {
            lock (_lock)
            {
                // A null argument stores an empty list, so the field never holds null for readers.
                _tailoredOffers = tailoredOffers?.ToList() ?? new List<Recommendation>();
            }

            return Task.CompletedTask;
        }

        public Task ClearTailoredOffers()
        {
            lock (_lock)
            {
                _tailoredOffers = new List<Recommendation>();
            }

            return Task.CompletedTask;
        }
    }
}
