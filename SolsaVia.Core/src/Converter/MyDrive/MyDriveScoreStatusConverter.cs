/*
 * Maps a numeric score to a Low, Medium or High status using two fixed thresholds.
 */
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.Converter.MyDrive
{
    public class MyDriveScoreStatusConverter : IMyDriveScoreStatusConverter
    {
        private const int AmberThreshold = 59;
        private const int GreenThreshold = 80;

        public ScoreStatus Convert(int score)
        {
            // Scores below 59 are Low, 80 and above are High, and 59 through 79 are Medium. For
            // example, 58 gives Low, 59 gives Medium and 80 gives High.
            switch (score)
            {
                case var _ when score < AmberThreshold:
                    return ScoreStatus.Low;
                case var _ when score >= GreenThreshold:
                    return ScoreStatus.High;
                default:
                    return ScoreStatus.Medium;
            }

        }
    }
}
