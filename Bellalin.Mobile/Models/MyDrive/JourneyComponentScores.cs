/*
 * Holds one journey's per-behaviour scores; each is set only by the constructor and cannot change
 * afterwards.
 */
namespace Bellalin.Mobile.Models.MyDrive
{
    /// <summary>
    /// A journey's score per driving behaviour, 0 to 100.
    /// </summary>
    public class JourneyComponentScores
    {
        /// <summary>
        /// All five parameters are ints, so only their order, matching the properties, keeps each
        /// score in its place.
        /// </summary>
        public JourneyComponentScores(int acceleration, int braking, int cornering, int speed, int phoneDistraction)
        {
            Acceleration = acceleration;
            Braking = braking;
            Cornering = cornering;
            Speed = speed;
            PhoneDistraction = phoneDistraction;
        }

        public int Acceleration { get; }

        public int Braking { get; }

        public int Cornering { get; }

        public int Speed { get; }

        public int PhoneDistraction { get; }
    }
}
