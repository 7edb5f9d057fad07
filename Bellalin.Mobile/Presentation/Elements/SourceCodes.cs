namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// Source codes sent with renewal web journeys to say which product line the user came from.
    /// </summary>
    public static class SourceCodes
    {
        public const string CarSourceCode = "CAR";
        public const string HomeSourceCode = "HOME";
    }
}
