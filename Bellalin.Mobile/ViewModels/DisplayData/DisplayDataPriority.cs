using System;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Ordering of sections and items: a higher Tier comes first, and within a tier a higher
    /// TierScore comes first. Sorting ascending with this comparison therefore lists the most
    /// important first.
    /// </summary>
    public class DisplayDataPriority : IComparable<DisplayDataPriority>, IComparable
    {
        public int Tier { get; set; }

        public int TierScore { get; set; }

        public int CompareTo(DisplayDataPriority other)
        {
            if (other == null)
            {
                return -1;
            }

            var tierComparison = other.Tier.CompareTo(Tier);
            return tierComparison != 0 ? tierComparison : other.TierScore.CompareTo(TierScore);
        }

        public int CompareTo(object obj) => CompareTo(obj as DisplayDataPriority);

        public override string ToString() => $"Tier {Tier}, score {TierScore}";
    }
}
