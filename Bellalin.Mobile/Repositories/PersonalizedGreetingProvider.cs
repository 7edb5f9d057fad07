using System;
using Bellalin.Mobile.Repositories.Resources;

namespace Bellalin.Mobile.Repositories
{
    public class PersonalizedGreetingProvider : IPersonalizedGreetingProvider
    {
        private const int AfternoonStartHour = 12;
        private const int EveningStartHour = 18;

        public string GetPersonalizedGreeting(string firstName)
        {
            return GetPersonalizedGreeting(firstName, DateTime.Now);
        }

        public string GetPersonalizedGreeting(string firstName, DateTime localTime)
        {
            string greeting = localTime.Hour < AfternoonStartHour
                ? GreetingStrings.GoodMorning
                : localTime.Hour < EveningStartHour
                    ? GreetingStrings.GoodAfternoon
                    : GreetingStrings.GoodEvening;

            return string.IsNullOrWhiteSpace(firstName)
                ? greeting
                : string.Format(GreetingStrings.GreetingWithNameFormat, greeting, firstName.Trim());
        }
    }
}
