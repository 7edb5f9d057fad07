/*
 * Mutable navigation payload bundling registration details, credentials included, plus flags for
 * guest-user validation and email marketing opt-in.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.Account
{
    [ExcludeFromCodeCoverage]
    public sealed class CreateAccountNavigationData
    {
        public string FastTrackCode { get; set; }

        public string EmailAddress { get; set; }

        public string Password { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// A non-nullable DateTime: if it is never set, it holds DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime DateOfBirth { get; set; }

        public string Postcode { get; set; }

        public bool ValidateGuestUser { get; set; }

        public bool EmailMarketingOptIn { get; set; }
    }
}
