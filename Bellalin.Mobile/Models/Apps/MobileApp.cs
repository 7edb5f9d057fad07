/*
 * The mobile apps known here; Unknown is the enum's default value.
 */
namespace Bellalin.Mobile.Models.Apps
{
    public enum MobileApp
    {
        Unknown,
        SolsaVia,
        BellalinDrive,
        MotConf
    }
}
