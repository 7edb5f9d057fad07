/*
 * Describes one policy document by Id and names; EffectiveDate may be null.
 */
using System;

namespace Bellalin.Mobile.Models.Customer
{
    public class PolicyDocument
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }

        public DateTime? EffectiveDate { get; set; }
    }
}
