namespace Bellalin.Mobile.Repositories
{
    public interface IPersonalizedGreetingProvider
    {
        /// <summary>
        /// A greeting for the time of day, with the first name when one is given.
        /// </summary>
        string GetPersonalizedGreeting(string firstName);
    }
}
