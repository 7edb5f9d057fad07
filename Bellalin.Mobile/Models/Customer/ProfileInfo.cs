/*
 * Holds a customer's profile: name, address, email and a birth date that may be null.
 */
using System;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.Models.Customer
{
    public class ProfileInfo
    {
        public PersonName Name { get; set; }

        public DateTime? DateOfBirth { get; set; }

        public Address Address { get; set; }

        public string Email { get; set; }
    }
}
