/*
 * Maps an integer score to a ScoreStatus value.
 */
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.Converter.MyDrive
{
    public interface IMyDriveScoreStatusConverter
    {
        ScoreStatus Convert(int score);
    }
}
