using System;

namespace Bellalin.Mobile.Application.Support.Date
{
    /// <summary>
    /// A person covered by a customer's health policy.
    /// </summary>
    public class Dependant
    {
        public string Name { get; set; }

        public DateTime? DateOfBirth { get; set; }
    }
}
