using System;
using Bellalin.Mobile.Models;

namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// A person named in a pension's expression of wish, with the share of the pension they are to
    /// have. Title and Relationship are codes of the beneficiary forms; a new beneficiary has no
    /// BeneficiaryId until the insurer saves it.
    /// </summary>
    public class Beneficiary
    {
        public string BeneficiaryId { get; set; }

        public string Title { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Relationship { get; set; }

        public DateTime? DateOfBirth { get; set; }

        public int Percentage { get; set; }

        public Address Address { get; set; }
    }
}
