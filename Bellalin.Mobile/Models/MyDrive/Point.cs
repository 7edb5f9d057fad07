namespace Bellalin.Mobile.Models.MyDrive
{
    /// <summary>
    /// A position on a journey's route, in degrees.
    /// </summary>
    public class Point
    {
        public Point()
        {
        }

        public Point(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
