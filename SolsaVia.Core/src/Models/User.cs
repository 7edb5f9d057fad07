/*
 * SQLite row for a user keyed by Username that also holds a party id. UsernameEncrypted is marked
 * obsolete.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SQLite;

namespace SolsaVia.Core.Models
{
    [ExcludeFromCodeCoverage]
    public class User
    {
        [PrimaryKey]
        public string Username { get; set; }

        [Obsolete]
        public string UsernameEncrypted { get; set; }

        public string PartyId { get; set; }
    }
}
